/*
 * Offers two ways to build an equidistant price channel rendering model: from explicit start and
 * end pixels plus the pixel distance to the additional line, or from the drawing, the screen
 * bounds and a transformations provider.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel {

    public interface IEquidistantPriceChannelCreateRenderingModelService {
        IEquidistantPriceChannelRenderingModel CreateRenderingModel(
            IUIThreadEquidistantPriceChannel uiThreadEquidistantPriceChannel,
            PixelCoordinates startPixelCoordinates,
            PixelCoordinates endPixelCoordinates,
            double distanceToAdditionalLineInPixels);

        /// <summary>
        /// Takes no pixel inputs, so positions must come through the transformations provider.
        /// </summary>
        IEquidistantPriceChannelRenderingModel CreateRenderingModel(
            IUIThreadEquidistantPriceChannel uiThreadEquidistantPriceChannel,
            Bounds screenBounds,
            IUIThreadTransformationsProvider uiThreadTransformationsProvider);
    }
}
