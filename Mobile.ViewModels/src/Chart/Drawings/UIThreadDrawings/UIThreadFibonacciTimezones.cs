/*
 * Holds UI-thread state for Fibonacci time zones from StartPoint to EndPoint. Levels begins as an
 * empty array, so it is not null unless a caller later assigns null. OpacityPercent is 0 until
 * assigned.
 */
using System;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadFibonacciTimezones
        : UIThreadDrawingBase, IUIThreadFibonacciTimezones
    {
        public UIThreadFibonacciTimezones(string drawingId, string originalDrawingId, IPoint startPoint, IPoint endPoint, bool isPrototype)
            : base(drawingId, originalDrawingId, UIThreadDrawingType.FibonacciTimezones, isPrototype)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public IPoint StartPoint { get; set; }
        public IPoint EndPoint { get; set; }
        public int OpacityPercent { get; set; }
        public UIThreadDrawingLevel[] Levels { get; set; } = Array.Empty<UIThreadDrawingLevel>();
    }
}
