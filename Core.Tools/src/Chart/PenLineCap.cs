/*
 * Lists the shapes a pen can draw at line ends: flat, square, round or triangle.
 */
namespace Core.Tools.Chart
{
    public enum PenLineCap
    {
        Flat,
        Square,
        Round,
        Triangle
    }
}
