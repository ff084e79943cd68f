/*
 * Holds UI-thread state for a Fibonacci retracement between StartPoint and EndPoint. Levels begins
 * as an empty array rather than null. ShowPrices and OpacityPercent are not constructor arguments,
 * so they hold false and 0 until assigned after creation.
 */
using System;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadFibonacciRetracement
        : UIThreadDrawingBase, IUIThreadFibonacciRetracement
    {
        public UIThreadFibonacciRetracement(string drawingId, string originalDrawingId, IPoint startPoint, IPoint endPoint, bool isPrototype)
            : base(drawingId, originalDrawingId, UIThreadDrawingType.FibonacciRetracement, isPrototype)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public bool ShowPrices { get; set; }
        public IPoint StartPoint { get; set; }
        public IPoint EndPoint { get; set; }
        public int OpacityPercent { get; set; }
        public UIThreadDrawingLevel[] Levels { get; set; } = Array.Empty<UIThreadDrawingLevel>();
    }
}
