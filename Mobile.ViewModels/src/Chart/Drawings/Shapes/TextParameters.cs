using Core.Tools.System;

namespace Mobile.ViewModels.Chart.Drawings.Shapes
{
    /// <summary>
    /// How a text drawing's text is rendered.
    /// </summary>
    public readonly record struct TextParameters(string Text, int TextSize, bool IsBold, bool IsItalic, Argb Argb, int OpacityPercent);
}
