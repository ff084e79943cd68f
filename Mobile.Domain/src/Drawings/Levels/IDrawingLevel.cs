/*
 * One drawing level: visibility, percentage, dash, width and colour, all settable. LevelUpdated
 * passes the level itself.
 */
using Core.Tools.System;
using System;

namespace Mobile.Domain.Drawings.Levels
{
    public interface IDrawingLevel
    {
        bool IsDisplayed { get; set; }

        double Percentage { get; set; }

        int LineDash { get; set; }

        int LineWidth { get; set; }

        Argb Argb { get; set; }

        event Action<IDrawingLevel> LevelUpdated;
    }
}
