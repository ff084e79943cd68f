/*
 * Supplies fixed texts for the trading screens. It chooses between two words for the traded item
 * from one build flag, read once at construction. Most texts are literals, a few come from the
 * localized MobileStrings, and those that name the item are built from SymbolWord or SymbolsWord.
 * It is exported as a single instance, so every consumer shares the same wording.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Localization
{
    /// <summary>
    /// Wordings that differ by broker: the Elronex build speaks of instruments where the others speak of
    /// symbols. The app ships these texts in English only.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IBrokerSpecificStringsProvider))]
    public class BrokerSpecificStringsProvider : IBrokerSpecificStringsProvider
    {
        /// <summary>
        /// Read only in the constructor; a later change to the build configuration is not picked
        /// up.
        /// </summary>
        private readonly bool _isElronex;

        public BrokerSpecificStringsProvider(IBuildConfiguration buildConfiguration)
        {
            _isElronex = buildConfiguration.IsElronexBroker;
        }

        /// <summary>
        /// Example: with the flag set, SelectSymbol gives "Select Instrument" and SymbolInfo gives
        /// "Instrument Info"; otherwise they give "Select Symbol" and "Symbol Info".
        /// </summary>
        private string SymbolWord => _isElronex ? "Instrument" : "Symbol";

        private string SymbolsWord => _isElronex ? "Instruments" : "Symbols";

        public string CreateOrderPageTitle => "New Order";
        public string MarketOrderTabTitle => "Market";
        public string LimitOrderTabTitle => "Limit";
        public string StopOrderTabTitle => "Stop";
        public string StopLimitOrderTabTitle => "Stop Limit";
        /// <summary>
        /// Unlike most neighbours, this text comes from MobileStrings, as PipsInPlural does below.
        /// </summary>
        public string NewOrderButtonTitle => MobileStrings.NewOrder;
        public string FindAddSymbolsMenu => $"Find & Add {SymbolsWord}";
        public string SwapLong => "Swap Long";
        public string SwapShort => "Swap Short";
        public string ThreeDaysSwaps => "3-Day Swaps";
        public string UnrealizedSwaps => "Unrealized Swaps";
        public string RealizedSwaps => "Realized Swaps";
        /// <summary>
        /// Lowercased with the invariant culture, so the hint reads "Find symbol" or "Find
        /// instrument" whatever the device culture.
        /// </summary>
        public string FindSymbolHint => $"Find {SymbolWord.ToLowerInvariant()}";
        public string FindAndAddSymbolsPageTitle => $"Find & Add {SymbolsWord}";
        public string AddSymbols => $"Add {SymbolsWord}";
        public string SymbolInfo => $"{SymbolWord} Info";
        public string Symbol => SymbolWord;
        public string SelectSymbol => $"Select {SymbolWord}";
        public string MinimumTradeQuantity => "Minimum Trade Quantity";
        public string MaximumTradeQuantity => "Maximum Trade Quantity";
        public string MinimumTradeVolume => "Minimum Trade Volume";
        public string MaximumTradeVolume => "Maximum Trade Volume";
        public string MinimumTradeSize => "Minimum Trade Size";
        public string MaximumTradeSize => "Maximum Trade Size";
        public string RequestedQuantity => "Requested Quantity";
        public string OpeningQuantity => "Opening Quantity";
        public string FilledQuantity => "Filled Quantity";
        public string RequestedVolume => "Requested Volume";
        public string OpeningVolume => "Opening Volume";
        public string FilledVolume => "Filled Volume";
        public string CurrentQuantity => "Current Quantity";
        public string Quantity => "Quantity";
        public string Volume => "Volume";
        public string SymbolInfoMinimumChange => "Minimum Change";
        public string PipsAsObjective => "pips";
        public string PipsInPlural => MobileStrings.PipsInPlural;
        public string StopLossDistancePips => "Stop Loss Distance (pips)";
        public string TakeProfitDistancePips => "Take Profit Distance (pips)";
        public string MinStopLossDistancePips => "Min Stop Loss Distance (pips)";
        public string MinTakeProfitDistancePips => "Min Take Profit Distance (pips)";
        public string MinGuaranteedStopLossDistancePips => "Min Guaranteed Stop Loss Distance (pips)";
        public string SpotPrice => "Spot Price";
        public string PositionProfitTitle => "Profit";
        public string BalanceLine_GrossPnL => "Gross P&L";
        public string ProfileManagementAgreement => "I agree with the terms and conditions";
        /// <summary>
        /// Uses the same word as the composed titles, so list headings match the menu and page
        /// texts.
        /// </summary>
        public string Symbols => SymbolsWord;
        public string AllSymbols => $"All {SymbolsWord}";
        public string SymbolDescription => $"{SymbolWord} Description";
    }
}
