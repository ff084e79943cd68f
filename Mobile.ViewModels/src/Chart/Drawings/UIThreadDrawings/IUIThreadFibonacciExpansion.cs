/*
 * UI-thread Fibonacci expansion with three read-only points A, B and C, read-only levels and
 * opacity, and a settable ShowPrices flag.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadFibonacciExpansion: IUIThreadDrawing
    {
        bool ShowPrices { get; set; }

        UIThreadDrawingLevel[] Levels { get; }

        IPoint APoint { get; }

        IPoint BPoint { get; }

        IPoint CPoint { get; }

        int OpacityPercent { get; }
    }
}
