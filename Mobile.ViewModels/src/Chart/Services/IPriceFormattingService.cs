/*
 * Formats a price as text according to which bar component it is.
 */
using Mobile.ViewModels.Chart.Panels.Title.CurrentBar;

namespace Mobile.ViewModels.Chart.Services
{
    public interface IPriceFormattingService
    {
        string Format(double price, BarComponent barComponent);
    }
}
