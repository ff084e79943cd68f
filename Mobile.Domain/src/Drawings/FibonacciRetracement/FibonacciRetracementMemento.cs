/*
 * Holds the saved state of a Fibonacci retracement drawing: start and end anchors, each created as
 * a fresh PointMemento, and a ShowPrices flag that the constructor turns on.
 */
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.FibonacciRetracement
{
    public class FibonacciRetracementMemento : DrawingMementoWithOpacityAndLevels
    {
        public PointMemento StartPoint { get; set; } = new PointMemento();
        public PointMemento EndPoint { get; set; } = new PointMemento();
        public bool ShowPrices { get; set; }
        public FibonacciRetracementMemento()
        {
            ShowPrices = true;
        }
    }
}
