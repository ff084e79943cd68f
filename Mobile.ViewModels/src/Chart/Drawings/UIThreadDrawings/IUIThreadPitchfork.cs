/*
 * UI-thread pitchfork with a read-only PitchforkType, levels, points A, B and C, and opacity; none
 * of the members it declares is settable.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Pitchfork;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadPitchfork : IUIThreadDrawing
    {
        PitchforkType PitchforkType { get; }

        UIThreadDrawingLevel[] Levels { get; }

        IPoint PointA { get; }

        IPoint PointB { get; }

        IPoint PointC { get; }

        int OpacityPercent { get; }
    }
}
