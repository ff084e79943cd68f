/*
 * Holds UI-thread state for a Fibonacci arc defined by two points. Levels starts as an empty array
 * rather than null, so code that loops over it needs no null check before levels are assigned.
 * OpacityPercent starts at 0.
 */
using System;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadFibonacciArc
        : UIThreadDrawingBase, IUIThreadFibonacciArc
    {
        public UIThreadFibonacciArc(string drawingId, string originalDrawingId, IPoint startPoint, IPoint endPoint, bool isPrototype)
            : base(drawingId, originalDrawingId, UIThreadDrawingType.FibonacciArc, isPrototype)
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
