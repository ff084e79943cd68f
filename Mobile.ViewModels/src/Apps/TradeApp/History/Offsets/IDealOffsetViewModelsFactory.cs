/*
 * Turns one domain offset into the item view model used to display it.
 */
using Mobile.Domain.Deals;

namespace Mobile.ViewModels.Apps.TradeApp.History.Offsets
{
    public interface IDealOffsetViewModelsFactory
    {
        IDealOffsetViewModel CreateOffsetViewModel(IOffset offset);
    }
}
