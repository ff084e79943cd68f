/*
 * Measure contract that starts with a symbol name and then stops, each on the thread its name
 * states.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface ISymbolOverviewMeasure
    {
        void StartInMainThread(string symbolName);
        void StopInUiThread();
    }
}
