/*
 * Builds sheet content view models by combining the services given at construction with the symbol
 * context, target context and trade listener passed to each Create call. Every service goes to the
 * new view model unchanged. Each created view model uses the details and settings factories and
 * the navigation service to push screens, the trade and data provider factories to build the parts
 * it owns, and the time provider for its publish-time text.
 */
using Core.Container.Attributes;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Settings;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
	/// <summary>
	/// Holds only shared services. Per-sheet state (symbol, target context and listener) arrives
	/// through Create, so one instance can serve several sheets.
	/// </summary>
	[Export(typeof(ITradingCentralTargetActionSheetContentViewModelFactory))]
	public sealed class TradingCentralTargetActionSheetContentViewModelFactory :
		ITradingCentralTargetActionSheetContentViewModelFactory
	{
		/// <summary>
		/// Every field is set once in the constructor and passed as is to each created view model,
		/// so all contents from one factory share the same instances.
		/// </summary>
		private readonly INavigationCommandFactory _navigationCommandFactory;
		private readonly INavigationService _navigationService;
		private readonly IFactory<ISymbol, ITargetSettingsViewModel> _targetSettingsViewModelFactory;
		/// <summary>
		/// Each content builds one trade view model from this factory in instant-tap mode and
		/// disposes it in its own Dispose.
		/// </summary>
		private readonly ITargetTradeViewModelFactory _targetTradeViewModelFactory;
		/// <summary>
		/// Each content calls this with its own target context, so every content gets a separate
		/// data provider, which it disposes itself.
		/// </summary>
		private readonly ITradingCentralTargetTradingDataProviderFactory _targetTradingDataProviderFactory;
		private readonly ITradingCentralTargetDetailsViewModelFactory _tradingCentralTargetDetailsViewModelFactory;
		/// <summary>
		/// Shared by all contents. Each one subscribes to its readiness change and unsubscribes in
		/// its own Dispose.
		/// </summary>
		private readonly IUserTimeStringWithOffsetProvider _userTimeStringWithOffsetProvider;

		/// <summary>
		/// The constructor only stores its arguments and subscribes to nothing, so the factory has
		/// no events to release.
		/// </summary>
		public TradingCentralTargetActionSheetContentViewModelFactory(
			ITradingCentralTargetDetailsViewModelFactory tradingCentralTargetDetailsViewModelFactory,
			IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider,
			INavigationService navigationService,
			IFactory<ISymbol, ITargetSettingsViewModel> targetSettingsViewModelFactory,
			INavigationCommandFactory navigationCommandFactory,
			ITargetTradeViewModelFactory targetTradeViewModelFactory,
			ITradingCentralTargetTradingDataProviderFactory targetTradingDataProviderFactory)
		{
			_tradingCentralTargetDetailsViewModelFactory = tradingCentralTargetDetailsViewModelFactory;
			_userTimeStringWithOffsetProvider = userTimeStringWithOffsetProvider;
			_navigationService = navigationService;
			_targetSettingsViewModelFactory = targetSettingsViewModelFactory;
			_navigationCommandFactory = navigationCommandFactory;
			_targetTradeViewModelFactory = targetTradeViewModelFactory;
			_targetTradingDataProviderFactory = targetTradingDataProviderFactory;
		}

		/// <summary>
		/// Each call returns a new content view model. It subscribes to the target context and the
		/// time provider, and it owns its trade view model and data provider. The caller must
		/// Dispose it.
		/// </summary>
		public ITradingCentralTargetActionSheetContentViewModel Create(
			ISymbolContext symbolContext,
			ITargetContext<ITradingCentralTarget> targetContext,
			ITargetTradeListener targetTradeListener
		)
			=> new TradingCentralTargetActionSheetContentViewModel(
				symbolContext,
				targetContext,
				_tradingCentralTargetDetailsViewModelFactory,
				_userTimeStringWithOffsetProvider,
				_navigationService,
				_targetSettingsViewModelFactory,
				_navigationCommandFactory,
				targetTradeListener,
				_targetTradeViewModelFactory,
				_targetTradingDataProviderFactory
			);
	}
}
