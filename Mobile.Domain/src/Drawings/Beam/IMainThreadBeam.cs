/*
 * A main-thread beam: start and end points, line styling, infinity and angle flags, and rotation.
 */
namespace Mobile.Domain.Drawings.Beam
{
    public interface IMainThreadBeam : IMainThreadDrawingWithLines, IDrawingWithExtendToInfinityOption, IDrawingWithShowAngleOption, IRotatable
    {
        IPoint StartPoint { get; }
        IPoint EndPoint { get; }
    }
}
