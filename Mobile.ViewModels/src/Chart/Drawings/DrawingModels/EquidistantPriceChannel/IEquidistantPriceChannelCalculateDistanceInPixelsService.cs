/*
 * Computes a pixel distance for a UI-thread equidistant price channel, using the current
 * transformations provider.
 */
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel {

    public interface IEquidistantPriceChannelCalculateDistanceInPixelsService {
        double Calculate(IUIThreadEquidistantPriceChannel uiThreadEquidistantPriceChannel, IUIThreadTransformationsProvider uiThreadTransformationsProvider);
    }
}
