/*
 * Marker toolbar items provider for the per-symbol positions tab; no members.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface ISymbolPositionsTabViewModelToolbarItemsProvider : IPositionsTabViewModelToolbarItemsProvider
    {
    }
}
