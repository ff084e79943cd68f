/*
 * UI-thread Fibonacci arc whose level array is settable while its points and opacity are
 * read-only.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadFibonacciArc : IUIThreadDrawing
    {
        UIThreadDrawingLevel[] Levels { get; set; }
        IPoint StartPoint { get; }

        IPoint EndPoint { get; }

        int OpacityPercent { get; }
    }
}
