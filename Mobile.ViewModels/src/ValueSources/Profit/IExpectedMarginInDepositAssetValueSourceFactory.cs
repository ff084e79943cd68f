/*
 * Declares a factory that, from a symbol, stop-loss and size context, builds a per-dependency
 * source of a nullable ExpectedMargin.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Trade;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Profit
{
    public interface IExpectedMarginInDepositAssetValueSourceFactory
    {
        IValueSourcePerDependency<ExpectedMargin?> Create(ISymbolContext symbolContext, IStopLossContext stopLossContext, ISizeContext sizeContext);
    }
}
