/*
 * A text box drawing anchored at a top-left point and sized in dp, with its text, size, and italic
 * and bold flags. Text, border and background each have a colour, an opacity percent and their own
 * minimum and maximum opacity. It extends the base drawing directly, so it has none of the line
 * members.
 */
using Core.Tools.System;

namespace Mobile.Domain.Drawings.Text
{
    public interface IMainThreadText : IMainThreadDrawing
    {
        IPoint TopLeftPoint { get; }
        double WidthInDp { get; set; }
        double HeightInDp { get; set; }
        string Text { get; set; }
        int TextSize { get; set; }
        bool IsItalic { get; set; }
        bool IsBold { get; set; }
        Argb TextArgb { get; set; }
        int TextColorOpacityPercent { get; set; }
        int MinTextOpacity { get; }
        int MaxTextOpacity { get; }
        Argb BorderArgb { get; set; }
        int BorderOpacityPercent { get; set; }
        int MinBorderOpacity { get; }
        int MaxBorderOpacity { get; }
        Argb BackgroundArgb { get; set; }
        int BackgroundColorOpacityPercent { get; set; }
        int MinBackgroundOpacity { get; }
        int MaxBackgroundOpacity { get; }
    }
}
