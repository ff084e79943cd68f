/*
 * Header entry in news lists, carrying a date and a title.
 */
namespace Mobile.ViewModels.Apps.TradeApp.News
{
    public interface IHeaderNewsInfoViewModel : INewsInfoViewModelBase, System.IDisposable
    {
        System.DateTime Date { get; }
        string Title { get; }
    }
}
