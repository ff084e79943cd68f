/*
 * Declares the profit source builders that ProfitValuesFactory implements: one formatted
 * deposit-asset profit driven by live contexts and prices, and three built from a fixed symbol,
 * size and pip count that give the profit as a balance percentage, that percentage as text, or
 * deposit-asset money as text.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.ValueSources.Profit
{
    public interface IProfitValuesFactory
    {
        IFormattedGrossProfitInDepositAssetValueSource GrossProfitInDepositAsset(ISymbolContext symbolContext, ISizeContext sizeContext,
            IValueSource<decimal?> estimatedPriceValueSource, IEntryPriceValueSource entryPriceValueSource, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext);

        IValueSourcePerDependency<decimal?> GrossProfitInBalancePercentage(ISymbol symbol, Size size, decimal pips);

        IValueSourcePerDependency<string> GrossProfitInBalancePercentageAsString(ISymbol symbol, Size size, decimal pips);

        IValueSourcePerDependency<string> GrossProfitInDepositAssetAsString(ISymbol symbol, Size size, decimal pips);
    }
}
