/*
 * Builds the three coordinate elements of an equidistant price channel's parameters sheet: point A
 * from the start point, point B from the end point, and the pip distance. Each element gets a
 * lambda that creates new date/time and price (or distance) parameter view models when invoked, a
 * sheet icon, and a selection object naming the part of the channel it edits. The setters write
 * directly into the channel's points and then call RaisePointsUpdatedFromMainThread, so edits from
 * the sheet reach the live drawing. The yield order fixes the array order as A, B, distance.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    [Export(typeof(IEquidistantPriceChannelCoordinateParametersFactory), ExportScope.Chart)]
    public sealed class EquidistantPriceChannelCoordinateParametersFactory : IEquidistantPriceChannelCoordinateParametersFactory
    {
        private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public EquidistantPriceChannelCoordinateParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _drawingParameterViewModelFactory = drawingParameterViewModelFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        /// <summary>
        /// ToArray runs the iterator once, so the three elements are created here rather than anew
        /// on each enumeration by the caller.
        /// </summary>
        public IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadEquidistantPriceChannel equidistantPriceChannel) => CreateEnumerable(equidistantPriceChannel).ToArray();

        private IEnumerable<IDrawingParametersSheetParameterViewModel> CreateEnumerable(IMainThreadEquidistantPriceChannel equidistantPriceChannel)
        {
            yield return new DrawingParametersSheetShapeParameterViewModel<IMainThreadEquidistantPriceChannel>(
                _mobileRelayCommandFactory,
                () => new[]
                {
                    _drawingParameterViewModelFactory.CreateDateTimeParameter(equidistantPriceChannel, () => equidistantPriceChannel.StartPoint.DateTime, value =>
                    {
                        // The write is followed immediately by RaisePointsUpdatedFromMainThread,
                        // so the channel reports the moved point; keep the two together when
                        // adding coordinate setters.
                        equidistantPriceChannel.StartPoint.DateTime = value;
                        equidistantPriceChannel.RaisePointsUpdatedFromMainThread();
                    }),
                    _drawingParameterViewModelFactory.CreatePriceParameter(equidistantPriceChannel, () => equidistantPriceChannel.StartPoint.Price, value =>
                    {
                        equidistantPriceChannel.StartPoint.Price = value;
                        equidistantPriceChannel.RaisePointsUpdatedFromMainThread();
                    })
                },
                SheetDrawingParameterIcon.CoordinateA,
                new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.StartPoint),
                equidistantPriceChannel,
                false);
                
            yield return new DrawingParametersSheetShapeParameterViewModel<IMainThreadEquidistantPriceChannel>(
                _mobileRelayCommandFactory,
                () => new[]
                {
                    _drawingParameterViewModelFactory.CreateDateTimeParameter(equidistantPriceChannel, () => equidistantPriceChannel.EndPoint.DateTime, value =>
                    {
                        equidistantPriceChannel.EndPoint.DateTime = value;
                        equidistantPriceChannel.RaisePointsUpdatedFromMainThread();
                    }),
                    _drawingParameterViewModelFactory.CreatePriceParameter(equidistantPriceChannel, () => equidistantPriceChannel.EndPoint.Price, value =>
                    {
                        equidistantPriceChannel.EndPoint.Price = value;
                        equidistantPriceChannel.RaisePointsUpdatedFromMainThread();
                    })
                },
                SheetDrawingParameterIcon.CoordinateB,
                new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.EndPoint),
                equidistantPriceChannel,
                false);

            // The distance element holds a single parameter built from the whole channel rather
            // than from a point, and it is the only element here created with true as its last
            // argument.
            yield return new DrawingParametersSheetShapeParameterViewModel<IMainThreadEquidistantPriceChannel>(
                _mobileRelayCommandFactory,
                () => new[]
                {
                    _drawingParameterViewModelFactory.CreateDistancePipsParameter(equidistantPriceChannel)
                },
                SheetDrawingParameterIcon.Distance,
                new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.DeviationPip),
                equidistantPriceChannel,
                true);
        }
    }
}
