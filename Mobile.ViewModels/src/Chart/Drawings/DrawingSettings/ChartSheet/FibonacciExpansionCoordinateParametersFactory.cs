/*
 * Builds the three coordinate elements of a Fibonacci expansion's parameters sheet, one each for
 * points A, B and C, in that order. It builds the array directly with no iterator, so all three
 * elements exist as soon as CreateParameters returns. Each element carries a lambda that makes a
 * date/time and a price parameter view model bound to its point, an icon matching the point
 * letter, and a SelectedFibonacciExpansion naming that point. Every setter writes into the
 * expansion's point and then calls RaisePointsUpdatedFromMainThread.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    [Export(typeof(IFibonacciExpansionCoordinateParametersFactory))]
    public sealed class FibonacciExpansionCoordinateParametersFactory : IFibonacciExpansionCoordinateParametersFactory
    {
        private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public FibonacciExpansionCoordinateParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _drawingParameterViewModelFactory = drawingParameterViewModelFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        /// <summary>
        /// The array is built anew on every call, so two calls return distinct element instances
        /// even for the same expansion.
        /// </summary>
        public IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadFibonacciExpansion mainThreadFibonacciExpansion) => new IDrawingParametersSheetParameterViewModel[]
        {
            new DrawingParametersSheetShapeParameterViewModel<IMainThreadFibonacciExpansion>(
                _mobileRelayCommandFactory,
                () => new[]
                {
                    _drawingParameterViewModelFactory.CreateDateTimeParameter(mainThreadFibonacciExpansion, () => mainThreadFibonacciExpansion.APoint.DateTime, value =>
                    {
                        // Assigning first and then calling RaisePointsUpdatedFromMainThread means
                        // the notification is raised only after the new A date/time is stored.
                        mainThreadFibonacciExpansion.APoint.DateTime = value;
                        mainThreadFibonacciExpansion.RaisePointsUpdatedFromMainThread();
                    }),
                    _drawingParameterViewModelFactory.CreatePriceParameter(mainThreadFibonacciExpansion, () => mainThreadFibonacciExpansion.APoint.Price, value =>
                    {
                        mainThreadFibonacciExpansion.APoint.Price = value;
                        mainThreadFibonacciExpansion.RaisePointsUpdatedFromMainThread();
                    })
                },
                SheetDrawingParameterIcon.CoordinateA,
                new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.APoint),
                mainThreadFibonacciExpansion,
                false),
            new DrawingParametersSheetShapeParameterViewModel<IMainThreadFibonacciExpansion>(
                _mobileRelayCommandFactory,
                () => new[]
                {
                    _drawingParameterViewModelFactory.CreateDateTimeParameter(mainThreadFibonacciExpansion, () => mainThreadFibonacciExpansion.BPoint.DateTime, value =>
                    {
                        mainThreadFibonacciExpansion.BPoint.DateTime = value;
                        mainThreadFibonacciExpansion.RaisePointsUpdatedFromMainThread();
                    }),
                    _drawingParameterViewModelFactory.CreatePriceParameter(mainThreadFibonacciExpansion, () => mainThreadFibonacciExpansion.BPoint.Price, value =>
                    {
                        mainThreadFibonacciExpansion.BPoint.Price = value;
                        mainThreadFibonacciExpansion.RaisePointsUpdatedFromMainThread();
                    })
                },
                SheetDrawingParameterIcon.CoordinateB,
                new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.BPoint),
                mainThreadFibonacciExpansion,
                false),
            new DrawingParametersSheetShapeParameterViewModel<IMainThreadFibonacciExpansion>(
                _mobileRelayCommandFactory,
                () => new[]
                {
                    _drawingParameterViewModelFactory.CreateDateTimeParameter(mainThreadFibonacciExpansion, () => mainThreadFibonacciExpansion.CPoint.DateTime, value =>
                    {
                        mainThreadFibonacciExpansion.CPoint.DateTime = value;
                        mainThreadFibonacciExpansion.RaisePointsUpdatedFromMainThread();
                    }),
                    _drawingParameterViewModelFactory.CreatePriceParameter(mainThreadFibonacciExpansion, () => mainThreadFibonacciExpansion.CPoint.Price, value =>
                    {
                        // Point C mirrors A and B: each price setter writes only Price and leaves
                        // the point's DateTime as it was.
                        mainThreadFibonacciExpansion.CPoint.Price = value;
                        mainThreadFibonacciExpansion.RaisePointsUpdatedFromMainThread();
                    })
                },
                SheetDrawingParameterIcon.CoordinateC,
                new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.CPoint),
                mainThreadFibonacciExpansion,
                false),
        };
    }
}
