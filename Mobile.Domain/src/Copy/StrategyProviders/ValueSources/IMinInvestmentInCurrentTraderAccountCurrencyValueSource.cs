/*
 * Declares a disposable value source of a nullable decimal minimum investment.
 */
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Domain.Copy.StrategyProviders.ValueSources
{
    public interface IMinInvestmentInCurrentTraderAccountCurrencyValueSource : IValueSource<decimal?>, IDisposable
    {
    }
}
