/*
 * Supplies broker-specific UI strings: order page and tab titles, symbol search and info labels,
 * swap labels, quantity, volume and size labels, pip distance labels, and profit and agreement
 * texts.
 */
namespace Mobile.ViewModels.Localization
{
    public interface IBrokerSpecificStringsProvider
    {
        /// <summary>
        /// Titles used when creating orders.
        /// </summary>
        string CreateOrderPageTitle { get; }

        string MarketOrderTabTitle { get; }

        string LimitOrderTabTitle { get; }

        string StopOrderTabTitle { get; }

        string StopLimitOrderTabTitle { get; }

        string NewOrderButtonTitle { get; }

        string FindAddSymbolsMenu { get; }

        /// <summary>
        /// Swap labels: long, short, three-day, unrealized and realized.
        /// </summary>
        string SwapLong { get; }

        string SwapShort { get; }

        string ThreeDaysSwaps { get; }

        string UnrealizedSwaps { get; }

        string RealizedSwaps { get; }

        string FindSymbolHint { get; }

        string FindAndAddSymbolsPageTitle { get; }

        string AddSymbols { get; }

        string SymbolInfo { get; }

        string Symbol { get; }

        string SelectSymbol { get; }

        /// <summary>
        /// The same trade limits appear in quantity, volume and size wordings.
        /// </summary>
        string MinimumTradeQuantity { get; }

        string MaximumTradeQuantity { get; }

        string MinimumTradeVolume { get; }

        string MaximumTradeVolume { get; }

        string MinimumTradeSize { get; }

        string MaximumTradeSize { get; }

        /// <summary>
        /// Requested, opening and filled amounts, again in both quantity and volume wordings.
        /// </summary>
        string RequestedQuantity { get; }

        string OpeningQuantity { get; }

        string FilledQuantity { get; }

        string RequestedVolume { get; }

        string OpeningVolume { get; }

        string FilledVolume { get; }

        string CurrentQuantity { get; }

        string Quantity { get; }

        string Volume { get; }

        string SymbolInfoMinimumChange { get; }

        /// <summary>
        /// Pip wordings and the distance labels built on them, including the minimum guaranteed
        /// stop loss.
        /// </summary>
        string PipsAsObjective { get; }

        string PipsInPlural { get; }

        string StopLossDistancePips { get; }

        string TakeProfitDistancePips { get; }

        string MinStopLossDistancePips { get; }

        string MinTakeProfitDistancePips { get; }

        string MinGuaranteedStopLossDistancePips { get; }

        string SpotPrice { get; }

        string PositionProfitTitle { get; }

        string BalanceLine_GrossPnL { get; }

        string ProfileManagementAgreement { get; }

        string Symbols { get; }

        string AllSymbols { get; }

        string SymbolDescription { get; }
    }
}
