/*
 * Holds UI-thread state for a Fibonacci fan between two points. Unlike the other Fibonacci
 * drawings, it keeps two level sets, PriceLevels and TimeLevels. Each set starts as an empty array
 * rather than null, and OpacityPercent and ShowPrices keep their defaults until assigned.
 */
using System;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public sealed class UIThreadFibonacciFan
        : UIThreadDrawingBase, IUIThreadFibonacciFan
    {
        public UIThreadFibonacciFan(string drawingId, string originalDrawingId, IPoint startPoint, IPoint endPoint, bool isPrototype)
            : base(drawingId, originalDrawingId, UIThreadDrawingType.FibonacciFan, isPrototype)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public IPoint StartPoint { get; set; }
        public IPoint EndPoint { get; set; }
        public int OpacityPercent { get; set; }
        public UIThreadDrawingLevel[] PriceLevels { get; set; } = Array.Empty<UIThreadDrawingLevel>();
        public UIThreadDrawingLevel[] TimeLevels { get; set; } = Array.Empty<UIThreadDrawingLevel>();
        public bool ShowPrices { get; set; }
    }
}
