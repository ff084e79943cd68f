namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// SymbolSelection decides whether tapping a symbol picks it and closes the page;
    /// ShowTradeAppAfterClose switches to the trade app when the page is left.
    /// </summary>
    public class FindAndAddSymbolTreeViewModelParameters
    {
        public SymbolSelection SymbolSelection { get; set; }

        public bool ShowTradeAppAfterClose { get; set; }
    }
}
