/*
 * UI-thread Fibonacci fan with separate settable price and time level arrays; unlike retracement
 * and expansion, its ShowPrices flag is read-only here.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadFibonacciFan : IUIThreadDrawing
    {
        UIThreadDrawingLevel[] PriceLevels { get; set; }

        UIThreadDrawingLevel[] TimeLevels { get; set; }

        IPoint StartPoint { get; }

        IPoint EndPoint { get; }

        int OpacityPercent { get; }

        bool ShowPrices { get; }
    }
}
