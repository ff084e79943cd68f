using System;

namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    public class HistoryFilterViewModelParameters
    {
        /// <summary>
        /// Null means the filter edits the settings shared by all symbols.
        /// </summary>
        public String? SymbolName { get; init; }
    }
}
