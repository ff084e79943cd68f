/*
 * Lists horizontal text alignments; unlike HorizontalAlignment it has Justify, lacks Stretch, and
 * starts at Left as 0.
 */
namespace Core.Tools.Chart
{
    public enum TextAlignment
    {
        Left,
        Right,
        Center,
        Justify
    }
}
