using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// Opens the overview of the symbol named SymbolName on the tab DesiredTabKind.
    /// </summary>
    public class SymbolOverviewViewModelParameters : TabbedViewModelInitParameters<SymbolOverviewTabs>
    {
        public string SymbolName { get; set; }
    }
}
