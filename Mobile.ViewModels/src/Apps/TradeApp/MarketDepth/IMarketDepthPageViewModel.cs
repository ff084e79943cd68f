/*
 * Contract for the depth page: a navigable, titled page with an action button and an analytics id.
 * Its only own member is the collection of depth rows.
 */
namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public interface IMarketDepthPageViewModel : Mobile.ViewModels.Controls.ActionButton.IActionButtonOwner, System.ComponentModel.INotifyPropertyChanged, Mobile.ViewModels.Base.INavigatableViewModel, Mobile.ViewModels.Base.IViewModel, Mobile.ViewModels.Base.ITitleProvider, Mobile.ViewModels.Services.Analytic.IAnalyticIdProvider
    {
        IMarketDepthItemsCollectionViewModel CollectionViewModel { get; }
    }
}
