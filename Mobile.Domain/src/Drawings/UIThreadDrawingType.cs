/*
 * UI-thread drawing kinds, fewer than in DrawingType, with a single Pitchfork entry where
 * DrawingType has three. The numbers differ too: FibonacciRetracement is 1 here but 4 in
 * DrawingType, so casting one enum to the other yields the wrong kind.
 */
namespace Mobile.Domain.Drawings
{
    public enum UIThreadDrawingType
    {
        Beam = 0,
        FibonacciRetracement = 1,
        Rectangle = 2,
        Text = 3,
        Ellipse = 4,
        VerticalLine = 5,
        EquidistantPriceChannel = 6,
        HorizontalLine = 7,
        ArrowLine = 8,
        Triangle = 9,
        Pitchfork = 10,
        FibonacciArc = 11,
        FibonacciExpansion = 12,
        FibonacciTimezones = 13,
        FibonacciFan = 14,
        BeamVector = Beam,
        Fibonacci = FibonacciRetracement
    }
}
