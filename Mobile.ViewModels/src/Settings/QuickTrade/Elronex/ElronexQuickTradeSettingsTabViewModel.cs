/*
 * Settings tab for quick trade that adds a market-order switch and computed visibility and enable
 * flags for the protection controls. IsMarketOrderEnabled is the inverse of the tolerance
 * service's CheckTolerance: it is seeded from that value and writes the negation back on every
 * change. The four calculated fields derive from the quick trade service flags and the stop loss
 * and take profit view models. They are refreshed by hand from the protection-allowed event and
 * from the base class's mode-change overrides. Dispose releases the mutable field and the event
 * subscription before the base cleans up.
 */
using Core.Container;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Parameters;
using Mobile.Domain.Persistence;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Settings.QuickTrade.Elronex
{
	public sealed class ElronexQuickTradeSettingsTabViewModel : QuickTradeSettingsTabViewModelBase, IElronexQuickTradeSettingsTabViewModel
	{
		private readonly IMobileThreadSafeField<bool> _isMarketOrderEnabled;
		private readonly ICalculatedField<bool> _isProtectionVisible;
		private readonly ICalculatedField<bool> _isMarketOrderDescriptionVisible;
		private readonly ICalculatedField<bool> _isStopLossEnabled;
		private readonly ICalculatedField<bool> _isTakeProfitEnabled;
		private readonly IQuickTradeCheckToleranceSettingsService _quickTradeCheckToleranceSettingsService;

		public ElronexQuickTradeSettingsTabViewModel(
			IBrokerConfigurationRepository brokerConfigurationRepository,
			IQuickTradeService quickTradeService,
			IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService,
			IFactory<IQuickTradeStopLossViewModel> quickTradeSettingsStopLossViewModelFactory,
			IFactory<IQuickTradeTakeProfitViewModel> quickTradeSettingsTakeProfitViewModelFactory,
			IPersistenceService persistenceService,
			IPickerNavigationCommandFactory pickerNavigationCommandFactory,
			IListOptionViewModelsFactory listOptionViewModelsFactory,
			IValidationAdapterFactory validationAdapterFactory)
			:base(
				brokerConfigurationRepository,
				quickTradeService,
				quickTradeSettingsStopLossViewModelFactory,
				quickTradeSettingsTakeProfitViewModelFactory,
				persistenceService,
				pickerNavigationCommandFactory,
				listOptionViewModelsFactory,
				validationAdapterFactory)
		{
			// Must be constructed on the main thread; the assert checks this before any field is
			// created.
			ThreadAssert.IsMain();
			_quickTradeCheckToleranceSettingsService = quickTradeCheckToleranceSettingsService;
			// Starts as the inverse of CheckTolerance; each later change is pushed back through
			// OnIsMarketOrderEnabledChanged.
			_isMarketOrderEnabled = MobileThreadSafeFields.CreateMutable(
				this,
				_quickTradeCheckToleranceSettingsService.CheckTolerance == false,
				OnIsMarketOrderEnabledChanged);

			_isProtectionVisible = CalculatedFields.CreateCalculatedField(
				this,
				nameof(IsProtectionVisible),
				() => QuickTradeService.IsQuickTradeProtectionAllowed && QuickTradeService.IsQuickTradeEnabled);

			_isMarketOrderDescriptionVisible = CalculatedFields.CreateCalculatedField(
				this,
				nameof(IsMarketOrderDescriptionVisible),
				() => !QuickTradeService.IsQuickTradeEnabled && QuickTradeService.IsQuickTradeModeAllowed);

			_isStopLossEnabled = CalculatedFields.CreateCalculatedField(
				this,
				nameof(IsStopLossEnabled),
				() => QuickTradeService.IsQuickTradeProtectionAllowed
				&& QuickTradeService.IsQuickTradeEnabled
				&& StopLossViewModel.IsEnabled);

			_isTakeProfitEnabled = CalculatedFields.CreateCalculatedField(
				this,
				nameof(IsTakeProfitEnabled),
				() => QuickTradeService.IsQuickTradeProtectionAllowed
				&& QuickTradeService.IsQuickTradeEnabled
				&& TakeProfitViewModel.IsEnabled);

			// Protection-allowed changes refresh the three fields that read that flag. The market
			// order description does not read it and is left alone.
			QuickTradeService.IsQuickTradeProtectionAllowedChanged += OnIsQuickTradeProtectionAllowedChanged;
		}

		public bool IsMarketOrderEnabled
		{
			get
			{
				return _isMarketOrderEnabled.Get();
			}
			set
			{
				_isMarketOrderEnabled.Set(value);
			}
		}

		public bool IsProtectionVisible => _isProtectionVisible.Value;
		public bool IsMarketOrderDescriptionVisible => _isMarketOrderDescriptionVisible.Value;
		public bool IsStopLossEnabled => _isStopLossEnabled.Value;
		public bool IsTakeProfitEnabled => _isTakeProfitEnabled.Value;

		private void OnIsQuickTradeProtectionAllowedChanged()
		{
			_isProtectionVisible.Refresh();
			_isStopLossEnabled.Refresh();
			_isTakeProfitEnabled.Refresh();
		}

		private void OnIsMarketOrderEnabledChanged(bool latestValue)
		{
			// Negated, so enabling market orders turns tolerance checking off, and disabling them
			// turns it back on.
			_quickTradeCheckToleranceSettingsService.CheckTolerance = !latestValue;
		}

		protected override void OnIsQuickTradeModeEnabledServiceValueChanged()
		{
			// The base runs first, then all four flags are recomputed, because each one reads
			// IsQuickTradeEnabled.
			base.OnIsQuickTradeModeEnabledServiceValueChanged();
			_isProtectionVisible.Refresh();
			_isMarketOrderDescriptionVisible.Refresh();
			_isStopLossEnabled.Refresh();
			_isTakeProfitEnabled.Refresh();
		}

		protected override void OnQuickTradeModeEnabledChanged()
		{
			// Only the description field is recomputed on this notification; the other three keep
			// their values.
			base.OnQuickTradeModeEnabledChanged();
			_isMarketOrderDescriptionVisible.Refresh();
		}

		public override void Dispose()
		{
			// Releases the field and the service subscription made in this class, then lets the
			// base release its own.
			_isMarketOrderEnabled.Dispose();
			QuickTradeService.IsQuickTradeProtectionAllowedChanged -= OnIsQuickTradeProtectionAllowedChanged;
			base.Dispose();
		}
	}
}
