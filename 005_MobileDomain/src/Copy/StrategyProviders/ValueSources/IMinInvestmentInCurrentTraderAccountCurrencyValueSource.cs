using System;

namespace Mobile.Domain.Copy.StrategyProviders.ValueSources
{
    public interface IMinInvestmentInCurrentTraderAccountCurrencyValueSource
    {
    }
}
