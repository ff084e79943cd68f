/*
 * Line stroke styles: solid, several dot spacings, lines with dots, and plain lines.
 */
namespace Mobile.Domain.Chart.JsonObjects
{
    public enum StrokeType
    {
        Solid,
        Dots,
        DotsRare,
        DotsVeryRare,
        LinesDots,
        Lines
    }
}
