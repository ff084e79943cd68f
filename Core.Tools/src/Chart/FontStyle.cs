/*
 * Lists the three font slant styles: Normal, Oblique and Italic.
 */
namespace Core.Tools.Chart
{
    public enum FontStyle
    {
        Normal,
        Oblique,
        Italic
    }
}
