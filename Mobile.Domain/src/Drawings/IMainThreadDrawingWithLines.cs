/*
 * Colour, width and dash are read-only here. This interface changes them only through setters
 * that, by their names, also reach the levels.
 */
using Core.Tools.System;

namespace Mobile.Domain.Drawings
{
    public interface IMainThreadDrawingWithLines : IMainThreadDrawing
    {
        int LineDash { get; }

        int LineWidth { get; }

        Argb Argb { get; }

        void SetArgbIncludingLevels(Argb argb);

        void SetLineDashIncludingLevels(int lineDash);

        void SetLineWidthIncludingLevels(int lineWidth);
    }
}
