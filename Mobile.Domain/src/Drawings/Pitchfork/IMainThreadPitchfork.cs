/*
 * A pitchfork through points A, B and C, with levels, opacity and a read-only pitchfork type.
 */
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.Pitchfork
{
    public interface IMainThreadPitchfork : IDrawingWithLevels, IDrawingWithOpacity
    {
        IPoint PointA { get; }
        IPoint PointB { get; }
        IPoint PointC { get; }

        PitchforkType PitchforkType { get; }
    }
}
