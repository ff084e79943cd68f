/*
 * Provides the content of the target action sheet. It shows the symbol name with the target price,
 * the target term and the publish time in the user's time zone, and offers a trade panel plus
 * navigation to details and settings. The three display strings are calculated fields refreshed
 * when the target changes; the date string also refreshes when the time provider becomes ready. A
 * trading data provider built from the target context feeds the trade view model. Activate and
 * Deactivate only switch that trade view model on and off.
 */
using Core.Binding.Core;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Settings;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
	public sealed class TradingCentralTargetActionSheetContentViewModel :
		ViewModel,
		ITradingCentralTargetActionSheetContentViewModel
	{
		private readonly INavigationService _navigationService;
		private readonly ISymbolContext _symbolContext;
		private readonly ICalculatedField<string> _symbolNameAndTargetPrice;
		private readonly ITargetContext<ITradingCentralTarget> _targetContext;
		private readonly IFactory<ISymbol, ITargetSettingsViewModel> _targetSettingsViewModelFactory;
		private readonly ICalculatedField<string> _targetTermString;
		private readonly ITargetTradingDataProvider _targetTradingDataProvider;
		private readonly ITradingCentralTargetDetailsViewModelFactory _tradingCentralTargetDetailsViewModelFactory;
		private readonly ICalculatedField<string> _userDateTimeString;
		private readonly IUserTimeStringWithOffsetProvider _userTimeStringWithOffsetProvider;

		public TradingCentralTargetActionSheetContentViewModel(
			ISymbolContext symbolContext,
			ITargetContext<ITradingCentralTarget> targetContext,
			ITradingCentralTargetDetailsViewModelFactory tradingCentralTargetDetailsViewModelFactory,
			IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider,
			INavigationService navigationService,
			IFactory<ISymbol, ITargetSettingsViewModel> targetSettingsViewModelFactory,
			INavigationCommandFactory navigationCommandFactory,
			ITargetTradeListener targetTradeListener,
			ITargetTradeViewModelFactory targetTradeViewModelFactory,
			ITradingCentralTargetTradingDataProviderFactory targetTradingDataProviderFactory)
		{
			_symbolContext = symbolContext;
			_targetContext = targetContext;
			_tradingCentralTargetDetailsViewModelFactory = tradingCentralTargetDetailsViewModelFactory;
			_userTimeStringWithOffsetProvider = userTimeStringWithOffsetProvider;
			_navigationService = navigationService;
			_targetSettingsViewModelFactory = targetSettingsViewModelFactory;

			// Owned by this view model and disposed in Dispose; it passes the target context on to
			// the trade view model.
			_targetTradingDataProvider = targetTradingDataProviderFactory.Create(_targetContext);

			// Trades start on the first tap because TapTradeMode.Instantly is passed; trade
			// results go to the supplied listener.
			TradeViewModel = targetTradeViewModelFactory.Create(
				_symbolContext,
				_targetTradingDataProvider,
				targetTradeListener,
				TapTradeMode.Instantly,
				"target",
				MobileStrings.TradingCentral
			);
			// Each field is tied to the public property of the same name, so a Refresh
			// recalculates it for the view.
			_symbolNameAndTargetPrice = this.CreateCalculatedField(
				nameof(SymbolNameAndTargetPrice),
				CalculateSymbolNameAndTargetPrice
			);
			_userDateTimeString = this.CreateCalculatedField(
				nameof(UserDateTimeString),
				CalculateUserDateTimeString
			);
			_targetTermString = this.CreateCalculatedField(
				nameof(TargetTermString),
				CalculateTargetTermString
			);

			// Details can only be opened while a target exists; settings are always available.
			ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails, CanShowDetails);
			ShowSettingsCommand = navigationCommandFactory.Create(ShowSettings);

			_targetContext.TargetChanged += OnTargetContextTargetChanged;
			_userTimeStringWithOffsetProvider.IsReadyChanged += OnUserTimeStringWithOffsetProviderIsReadyChanged;
		}

		private ISymbol SymbolModel => _symbolContext.Value;

		private ITradingCentralTarget Target => _targetContext.Target;

		public ITargetTradeViewModel TradeViewModel { get; }
		public string TargetTermString => _targetTermString.Value;

		public string SymbolNameAndTargetPrice => _symbolNameAndTargetPrice.Value;

		public string UserDateTimeString => _userDateTimeString.Value;

		public IMobileCommand ShowDetailsCommand { get; }
		public IMobileCommand ShowSettingsCommand { get; }

		public void Activate()
		{
			TradeViewModel.Activate();
		}

		public void Deactivate()
		{
			TradeViewModel.Deactivate();
		}

		private bool CanShowDetails()
		{
			// Becomes true or false as the target changes; OnTargetContextTargetChanged re-queries
			// it through RaiseCanExecuteChanged.
			return _targetContext.Target != null;
		}

		private void ShowDetails()
		{
			// The details screen gets the same symbol and target contexts, so it sees later target
			// changes too.
			var viewModel = _tradingCentralTargetDetailsViewModelFactory.Create(_symbolContext, _targetContext);
			_navigationService.Push(viewModel);
		}

		private void ShowSettings()
		{
			// Settings are built for the symbol as it is when the command runs.
			var viewModel = _targetSettingsViewModelFactory.Create(SymbolModel);
			_navigationService.Push(viewModel);
		}

		private string CalculateTargetTermString()
		{
			var target = Target;

			// With no target the term text is null.
			if (target == null)
			{
				return null;
			}

			return target.Term.ToDisplayString();
		}

		private string CalculateSymbolNameAndTargetPrice()
		{
			var target = Target;

			// Null when there is no target or the target has no price; otherwise, for example,
			// symbol name "EURUSD" with price 1.1 gives those two strings joined by the localized
			// dash format.
			if (target == null || !target.TargetPrice.HasValue)
			{
				return null;
			}

			var priceString = SymbolModel.DigitsInfo.FormatPrice(Target.TargetPrice.Value);

			return string.Format(
				MobileStrings.TwoStringsDividedByDash,
				SymbolModel.Name,
				priceString
			);
		}

		private string CalculateUserDateTimeString()
		{
			// Null until the time provider is ready; its readiness event refreshes the field
			// later.
			if (!_userTimeStringWithOffsetProvider.IsReady)
			{
				return null;
			}

			if (Target != null)
			{
				// The publish time is converted by the provider and shown as day/month/year with a
				// 24-hour time, for example "05/03/2024 14:30".
				return _userTimeStringWithOffsetProvider.Get(
					Target.UtcPublishTime,
					"dd/MM/yyyy HH:mm"
				);
			}

			return null;
		}

		/// <summary>
		/// A new target affects all three strings and the state of the details command, so each is
		/// refreshed.
		/// </summary>
		private void OnTargetContextTargetChanged()
		{
			_symbolNameAndTargetPrice.Refresh();
			_userDateTimeString.Refresh();
			ShowDetailsCommand.RaiseCanExecuteChanged();
			_targetTermString.Refresh();
		}

		/// <summary>
		/// Only the date string depends on the time provider.
		/// </summary>
		private void OnUserTimeStringWithOffsetProviderIsReadyChanged()
		{
			_userDateTimeString.Refresh();
		}

		public void Dispose()
		{
			_targetContext.TargetChanged -= OnTargetContextTargetChanged;
			_userTimeStringWithOffsetProvider.IsReadyChanged -= OnUserTimeStringWithOffsetProviderIsReadyChanged;
			// Disposes the objects created in the constructor, once the event handlers have been
			// removed.
			_targetTradingDataProvider.Dispose();
			ShowDetailsCommand.Dispose();
			ShowSettingsCommand.Dispose();
			TradeViewModel.Dispose();
		}
	}
}
