/*
 * Saved state of a three-point expansion drawing: the A, B and C points, each starting as a fresh
 * PointMemento, plus a price-label flag.
 */
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.FibonacciExpansion
{
    public sealed class FibonacciExpansionMemento: DrawingMementoWithOpacityAndLevels
    {
        public PointMemento APoint { get; set; } = new();

        public PointMemento BPoint { get; set; } = new();
        
        public PointMemento CPoint { get; set; } = new();

        public FibonacciExpansionMemento()
        {
            // Price labels start visible.
            ShowPrices = true;
        }
        
        public bool ShowPrices { get; set; }
    }
}
