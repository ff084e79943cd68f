/*
 * Contract for the additional line of an equidistant price channel: it creates the line's model
 * from start and end pixels, applies line parameters and the extend-to-infinity flag, finds the
 * shape under a tap, and recomputes the line after the transformations change.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel {

    public interface IEquidistantPriceChannelAdditionalLineInteractionStrategy {
        void UpdateRenderingModel(
            IEquidistantPriceChannelAdditionalLineModel renderingModel,
            bool extendToInfinity,
            LineParameters lineParameters);

        IShape GetTappedShape(IEquidistantPriceChannelAdditionalLineModel renderingModel, PixelCoordinates pixelCoordinates);

        /// <summary>
        /// Works from chart-space start and end points and a distance measured in price, not in
        /// pixels.
        /// </summary>
        void HandleTransformationChanges(IEquidistantPriceChannelAdditionalLineModel renderingModel, IPoint startPoint, IPoint endPoint, double distanceInPrice, IUIThreadTransformationsProvider transformationsProvider);

        IEquidistantPriceChannelAdditionalLineModel CreateRenderingModel(PixelCoordinates startCoordinates, PixelCoordinates endCoordinates);
    }
}
