/*
 * A main-thread channel: start and end points, a settable Distance, line styling, infinity and
 * angle flags, and rotation.
 */
using Mobile.Domain.Drawings.Beam;

namespace Mobile.Domain.Drawings.EquidistantChannel
{
    public interface IMainThreadEquidistantPriceChannel : IMainThreadDrawingWithLines, IDrawingWithExtendToInfinityOption, IDrawingWithShowAngleOption, IRotatable
    {
        IPoint StartPoint { get; }
        IPoint EndPoint { get; }

        double Distance { get; set; }
    }
}
