/*
 * Formats a level percentage as title text, with an overload that also takes a price, the symbol
 * and a show-price flag.
 */
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci {

    public interface IFormatFibonacciTitleService {
        string Format(double percentage);

        string Format(double percentage, double price, IThreadSafeChartSymbol symbol, bool showPrice);
    }
}
