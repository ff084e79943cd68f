/*
 * Exposes depth rows as a collection bound on the UI thread, plus an IsEmpty flag that views can
 * observe.
 */
namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public interface IMarketDepthItemsCollectionViewModel : System.ComponentModel.INotifyPropertyChanged, System.IDisposable
    {
        Mobile.ViewModels.Instrumentation.Collections.IUIThreadCollection<IMarketDepthItemViewModel> UIThreadCollection { get; }
        bool IsEmpty { get; }
    }
}
