/*
 * Marker symbol status message view model for the symbol overview.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public interface ISymbolStatusMessageForSymbolOverviewViewModel : ISymbolStatusMessageViewModel
    {
    }
}
