/*
 * Holds UI-thread state for a Fibonacci expansion, the only Fibonacci drawing here built from
 * three points; A, B and C are taken from the constructor in that order. Levels starts as an empty
 * array, not null. ShowPrices and OpacityPercent keep their defaults of false and 0 until
 * assigned.
 */
using System;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadFibonacciExpansion
        : UIThreadDrawingBase, IUIThreadFibonacciExpansion
    {
        public UIThreadFibonacciExpansion(string drawingId, string originalDrawingId, IPoint aPoint, IPoint bPoint, IPoint cPoint, bool isPrototype)
            : base(drawingId, originalDrawingId, UIThreadDrawingType.FibonacciExpansion, isPrototype)
        {
            APoint = aPoint;
            BPoint = bPoint;
            CPoint = cPoint;
        }

        public bool ShowPrices { get; set; }
        public IPoint APoint { get; set; }
        public IPoint BPoint { get; set; }
        public IPoint CPoint { get; set; }
        public int OpacityPercent { get; set; }
        public UIThreadDrawingLevel[] Levels { get; set; } = Array.Empty<UIThreadDrawingLevel>();
    }
}
