/*
 * Rendering model of an equidistant price channel, made of the main line as a three-points line
 * model, the additional line, a frame and a text shape.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel {

    public interface IEquidistantPriceChannelRenderingModel: IRenderingModel {
        IThreePointsLineModel MainThreePointsLineModel { get; }
        IEquidistantPriceChannelAdditionalLineModel AdditionalLineModel { get; }
        IEquidistantPriceChannelFrameShape FrameShape { get; }
        ITextShape TextShape { get; }

        /// <summary>
        /// Uses the three-point states, so the channel is placed in three steps.
        /// </summary>
        ThreePointsPlacementState PlacementState { get; set; }
    }
}
