/*
 * Interface for the toolbar items provider of the target details screen.
 */
using Mobile.ViewModels.Apps.TradeApp;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public interface IBlotterTargetToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
