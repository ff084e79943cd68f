/*
 * Marker toolbar items provider for the main positions tab; no members.
 */
using Mobile.ViewModels.Apps.TradeApp.Positions;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface IMainPositionsTabViewModelToolbarItemsProvider : IPositionsTabViewModelToolbarItemsProvider
    {
    }
}
