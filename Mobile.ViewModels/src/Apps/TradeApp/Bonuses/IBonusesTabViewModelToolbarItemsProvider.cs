/*
 * Toolbar items provider contract for the bonuses tab that adds no members.
 */
using Mobile.ViewModels.Apps.TradeApp.Bonuses;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    public interface IBonusesTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
