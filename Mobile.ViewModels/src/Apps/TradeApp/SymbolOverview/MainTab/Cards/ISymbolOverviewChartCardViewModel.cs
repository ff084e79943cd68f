/*
 * Empty marker contract implemented by the overview chart card.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    public interface ISymbolOverviewChartCardViewModel
    {
    }
}
