/*
 * UI-thread text drawing anchored at one point, with settable width and height and read-only text,
 * size, style flags, text and background colors, and three separate opacities for text, border and
 * background.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadText : IUIThreadDrawing
    {
        IPoint APoint { get; }
        double WidthInDp { get; set; }
        double HeightInDp { get; set; }
        string Text { get; }

        int TextSize { get; }

        bool IsItalic { get; }

        bool IsBold { get; }

        Argb TextArgb { get; }

        Argb BackgroundArgb { get; }

        int TextColorOpacityPercent { get; }
        int BorderOpacityPercent { get; }
        int BackgroundOpacityPercent { get; }
    }
}
