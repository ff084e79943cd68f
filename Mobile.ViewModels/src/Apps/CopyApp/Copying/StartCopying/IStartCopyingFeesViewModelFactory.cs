/*
 * Assembles the start-copying fees view model from a strategy provider plus value sources for the
 * minimum investment in the current trader account currency, the deposit asset name and the
 * deposit asset digit count.
 */
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.ValueSources;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
	public interface IStartCopyingFeesViewModelFactory
	{
		IStartCopyingFeesViewModel Create(IStrategyProvider strategyProvider, IMinInvestmentInCurrentTraderAccountCurrencyValueSource minInvestmentInCurrentTraderAccountCurrencyValueSource, IDepositAssetNameValueSource depositAssetNameValueSource, IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource);
	}
}
