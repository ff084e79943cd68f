/*
 * Marker interface giving the charts tab its own toolbar items provider type.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Charts
{
    public interface IChartsTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
