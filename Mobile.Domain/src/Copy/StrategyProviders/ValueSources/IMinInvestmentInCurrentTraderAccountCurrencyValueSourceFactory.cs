using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using System;

namespace Mobile.Domain.Copy.StrategyProviders.ValueSources
{
    public interface IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory
    {
        /// <summary>The provider's minimum investment in the currency of the selected trader account.</summary>
        IMinInvestmentInCurrentTraderAccountCurrencyValueSource Create(IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider);
    }
}
