/*
 * Identifies the symbol overview tabs; MainTab and MyPositions are aliases equal to Overview and
 * Positions.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public enum SymbolOverviewTabs
    {
        Overview,
        Positions,
        Orders,
        PriceAlerts,
        History,
        OrderForm,
        MainTab = Overview,
        MyPositions = Positions,
    }
}
