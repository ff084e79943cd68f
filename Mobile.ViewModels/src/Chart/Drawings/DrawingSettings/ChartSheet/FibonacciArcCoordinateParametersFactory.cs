/*
 * Builds the two coordinate elements of a Fibonacci arc's parameters sheet: point A for the start
 * point and point B for the end point, in that order. Each element carries a lambda that creates a
 * date/time parameter and a price parameter bound to the arc's live point, a sheet icon, and a
 * SelectedFibonacciArc naming which end the element edits. Setters write the new value into the
 * point and then call RaisePointsUpdatedFromMainThread so the arc reports the change.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    [Export(typeof(IFibonacciArcCoordinateParametersFactory), ExportScope.Chart)]
    public sealed class FibonacciArcCoordinateParametersFactory : IFibonacciArcCoordinateParametersFactory
    {
        private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public FibonacciArcCoordinateParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _drawingParameterViewModelFactory = drawingParameterViewModelFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        /// <summary>
        /// ToArray fixes the result to exactly two elements created at this call; without it, the
        /// iterator would build new elements on every enumeration.
        /// </summary>
        public IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadFibonacciArc mainThreadFibonacciArc) => CreateEnumerable(mainThreadFibonacciArc).ToArray();

        private IEnumerable<IDrawingParametersSheetParameterViewModel> CreateEnumerable(IMainThreadFibonacciArc mainThreadFibonacciArc)
        {
            yield return new DrawingParametersSheetShapeParameterViewModel<IMainThreadFibonacciArc>(
                _mobileRelayCommandFactory,
                () => new[]
                {
                    _drawingParameterViewModelFactory.CreateDateTimeParameter(mainThreadFibonacciArc, () => mainThreadFibonacciArc.StartPoint.DateTime, value =>
                    {
                        // The point update and the notification stay paired: the value lands on
                        // the arc first, then the arc raises its points-updated call.
                        mainThreadFibonacciArc.StartPoint.DateTime = value;
                        mainThreadFibonacciArc.RaisePointsUpdatedFromMainThread();
                    }),
                    _drawingParameterViewModelFactory.CreatePriceParameter(mainThreadFibonacciArc, () => mainThreadFibonacciArc.StartPoint.Price, value =>
                    {
                        mainThreadFibonacciArc.StartPoint.Price = value;
                        mainThreadFibonacciArc.RaisePointsUpdatedFromMainThread();
                    })
                },
                SheetDrawingParameterIcon.CoordinateA,
                new SelectedFibonacciArc(BeamSelectedShape.Start),
                mainThreadFibonacciArc,
                false);
                        
            yield return new DrawingParametersSheetShapeParameterViewModel<IMainThreadFibonacciArc>(
                _mobileRelayCommandFactory,
                () =>  new[]
                {
                    _drawingParameterViewModelFactory.CreateDateTimeParameter(mainThreadFibonacciArc, () => mainThreadFibonacciArc.EndPoint.DateTime, value =>
                    {
                        mainThreadFibonacciArc.EndPoint.DateTime = value;
                        mainThreadFibonacciArc.RaisePointsUpdatedFromMainThread();
                    }),
                    _drawingParameterViewModelFactory.CreatePriceParameter(mainThreadFibonacciArc, () => mainThreadFibonacciArc.EndPoint.Price, value =>
                    {
                        mainThreadFibonacciArc.EndPoint.Price = value;
                        mainThreadFibonacciArc.RaisePointsUpdatedFromMainThread();
                    })
                },
                SheetDrawingParameterIcon.CoordinateB,
                new SelectedFibonacciArc(BeamSelectedShape.End),
                mainThreadFibonacciArc,
                false);
        }
    }
}
