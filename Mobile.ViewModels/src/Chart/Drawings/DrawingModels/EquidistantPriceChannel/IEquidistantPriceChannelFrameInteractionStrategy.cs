/*
 * Hit-tests the channel frame shape against a tapped pixel, and copies the extend-to-infinity flag
 * and line parameters onto that frame.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel {

    public interface IEquidistantPriceChannelFrameInteractionStrategy {
        bool IsTapped(IEquidistantPriceChannelFrameShape equidistantPriceChannelFrameShape, PixelCoordinates pixelCoordinates);

        void UpdateRenderingModelSettings(IEquidistantPriceChannelFrameShape equidistantPriceChannelFrameShape, bool extendToInfinity, LineParameters lineParameters);
    }
}
