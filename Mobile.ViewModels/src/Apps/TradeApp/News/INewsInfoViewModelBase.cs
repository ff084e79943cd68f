/*
 * Base contract for news info view models; it only requires disposal.
 */
namespace Mobile.ViewModels.Apps.TradeApp.News
{
    public interface INewsInfoViewModelBase : System.IDisposable
    {
    }
}
