/*
 * Lists the end styles of a stroked line: butt, round or square.
 */
namespace Mobile.Views.Canvas
{
    public enum LineCap
    {
        Butt,
        Round,
        Square
    }
}
