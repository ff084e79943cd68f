/*
 * UI-thread Fibonacci retracement with two read-only points, read-only levels and opacity, and a
 * settable ShowPrices flag.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadFibonacciRetracement : IUIThreadDrawing
    {
        bool ShowPrices { get; set; }

        UIThreadDrawingLevel[] Levels { get; }

        IPoint StartPoint { get; }

        IPoint EndPoint { get; }

        int OpacityPercent { get; }
    }
}
