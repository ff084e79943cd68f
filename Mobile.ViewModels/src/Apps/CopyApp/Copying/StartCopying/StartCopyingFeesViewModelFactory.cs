/*
 * Creates StartCopyingFeesViewModel instances for the copy module. The money formatter and culture
 * service come from the container, and Create supplies the strategy provider and the three
 * per-account value sources. Each created view model subscribes to events on those sources and to
 * culture changes, so the caller must Dispose it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.ValueSources;
using Mobile.Domain.Localization;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
	[Export(InstanceKind.Transient, "Copy", typeof(IStartCopyingFeesViewModelFactory))]
	public class StartCopyingFeesViewModelFactory : IStartCopyingFeesViewModelFactory
	{
		public StartCopyingFeesViewModelFactory(IMoneyFormatter moneyFormatter, ICurrentCultureService currentCultureService)
		{
			_moneyFormatter = moneyFormatter;
			_currentCultureService = currentCultureService;
		}

		/// <summary>
		/// Arguments follow the view model constructor's order, with the formatter and culture
		/// service last.
		/// </summary>
		public IStartCopyingFeesViewModel Create(IStrategyProvider strategyProvider, IMinInvestmentInCurrentTraderAccountCurrencyValueSource minInvestmentInCurrentTraderAccountCurrencyValueSource, IDepositAssetNameValueSource depositAssetNameValueSource, IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource)
			=> new StartCopyingFeesViewModel(strategyProvider, minInvestmentInCurrentTraderAccountCurrencyValueSource, depositAssetNameValueSource, depositAssetDigitsEagerValueSource, _moneyFormatter, _currentCultureService);

		private readonly ICurrentCultureService _currentCultureService;
		private readonly IMoneyFormatter _moneyFormatter;
	}
}
