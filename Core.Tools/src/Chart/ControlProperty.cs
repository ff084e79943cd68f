/*
 * Names the styleable properties of a control, grouped as colors, opacity, size limits and box
 * metrics, content alignment, text alignment and margin, font settings, and finally border and
 * caret colors.
 */
namespace Core.Tools.Chart
{
    public enum ControlProperty
    {
        BackgroundColor,
        ForegroundColor,

        Opacity,

        MinWidth,
        MaxWidth,
        MinHeight,
        MaxHeight,
        Width,
        Height,
        Padding,
        BorderThickness,
        CornerRadius,

        HorizontalContentAlignment,
        VerticalContentAlignment,

        TextAlignment,
        Margin,

        FontWeight,
        FontStyle,
        FontFamily,
        FontSize,

        BorderColor,
        CaretColor
    }
}
