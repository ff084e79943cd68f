/*
 * Moves one shape of an equidistant price channel model so that its center lands on the given
 * pixel coordinates.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel {

    public interface IEquidistantPriceChannelMoveShapeService {
        void MoveShape(IEquidistantPriceChannelRenderingModel equidistantPriceChannelRenderingModel, IShape shape, PixelCoordinates newCenterCoordinates);
    }
}
