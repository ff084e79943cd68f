/*
 * Keeps a stop-loss view model and a shared IStopLossContext in sync in both directions. Changes
 * to the local fields for enabled, pips, trailing, guaranteed and trigger method are pushed into
 * the context by their change callbacks or overrides. The context's change events pull its values
 * back into those fields. The constructor also builds the stop-loss state and guaranteed stop-loss
 * state sources for the symbol, a picker command over factory-made trigger method options, and a
 * flag that turns the trigger method on or off from the trading account's limited-risk setting.
 * Dispose removes every subscription made in the constructor and releases the sources, fields,
 * command and options before calling the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Protection.StopLoss;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Base.StopLoss
{
	/// <summary>
	/// [#58379] Base view model for symbol-based SL.
	/// </summary>
	public abstract class SymbolStopLossViewModel : SymbolProtectionViewModel, ISymbolStopLossViewModel,
		ISelectedTriggerMethodProvider
	{
		#region Fields

		/// <summary>
		/// Holds the entry price's trigger method and is null until it is assigned. It is created
		/// without a callback, so nothing else reacts when it changes.
		/// </summary>
		private readonly IMobileThreadSafeField<OrderTriggerMethod?> _entryPriceTriggerMethodField;
		private readonly IIsGuaranteedStopLossAllowedValueSource _isGuaranteedStopLossAllowedValueSource;
		/// <summary>
		/// Recomputed only when Refresh is called from OnTraderUpdated, which runs on the account
		/// info's Updated event.
		/// </summary>
		private readonly ICalculatedField<bool> _isOrderTriggerMethodEnabledField;
		private readonly IStopLossContext _stopLossContext;
		private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
		/// <summary>
		/// Built once by the factory. TriggerMethods exposes this same array, and Dispose disposes
		/// every element.
		/// </summary>
		protected readonly IListOptionViewModelWithValue<OrderTriggerMethod>[] AllOrderTriggerMethodViewModels;
		protected readonly IGuaranteedStopLossStateValueSource GuaranteedStopLossStateValueSource;
		protected readonly IMobileThreadSafeField<bool> IsGuaranteedStopLossField;
		protected readonly IMobileThreadSafeField<bool> IsTrailingStopLossField;
		/// <summary>
		/// Its change callback copies the option's value into the context and then raises
		/// OrderTriggerMethodChanged.
		/// </summary>
		protected readonly IMobileThreadSafeField<IListOptionViewModelWithValue<OrderTriggerMethod>> SelectedTriggerMethodField;
		protected readonly IEagerValueSource<StopLossState> StopLossStateValueSource;

		#endregion

		#region Constructors

		/// <summary>
		/// .NET type for StopLossViewModel.
		/// </summary>
		protected SymbolStopLossViewModel(
			IContext<TradeSide> tradeSideContext,
			ISymbolStopLossViewModelValidator validator,
			IEntryPriceValueSource entryPriceValueSource,
			ISymbolContext symbolContext,
			IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
			ISizeContext sizeContext,
			IProfitValuesFactory profitValuesFactory,
			IPipsDefaultValueService pipsDefaultValueService,
			ITradingAccountInfoRepository tradingAccountInfoRepository,
			IEstimatedPriceValueSourceFactory estimatedPriceValueSourceFactory,
			ISymbolContextStopLossStateValueSourceFactory symbolContextStopLossStateValueSourceFactory,
			IGuaranteedStopLossStateValueSourceFactory guaranteedStopLossStateValueSourceFactory,
			IStopLossContext stopLossContext,
			[NotNull] IMobileIsGuaranteedStopLossAllowedValueSourceFactory mobileIsGuaranteedStopLossAllowedValueSourceFactory,
			IPickerNavigationCommandFactory pickerNavigationCommandFactory,
			IOrderTriggerMethodViewModelsFactory orderTriggerMethodViewModelsFactory,
			[NotNull] IValidationAdapterFactory validationAdapterFactory)
			: base(tradeSideContext, validator, entryPriceValueSource, symbolContext, digitsInfoValueSourceFactory,
				sizeContext, profitValuesFactory, pipsDefaultValueService, estimatedPriceValueSourceFactory, validationAdapterFactory)
		{
			_tradingAccountInfoRepository = tradingAccountInfoRepository;
			_stopLossContext = stopLossContext;
			// Created for the symbol context and exposed as StopLossStateViewModel. Dispose
			// releases that view model.
			StopLossStateValueSource = symbolContextStopLossStateValueSourceFactory.Create(symbolContext).AsEager();
			StopLossStateViewModel = StopLossStateValueSource.ToThreadSafeViewModel();
			AllOrderTriggerMethodViewModels = orderTriggerMethodViewModelsFactory.CreateAll();
			_isGuaranteedStopLossAllowedValueSource = mobileIsGuaranteedStopLossAllowedValueSourceFactory.Create(symbolContext);
			// This source is built from the allowed source created on the line above, so the order
			// of these lines matters.
			GuaranteedStopLossStateValueSource = guaranteedStopLossStateValueSourceFactory.Create(_isGuaranteedStopLossAllowedValueSource);
			GuaranteedStopLossStateViewModel = GuaranteedStopLossStateValueSource.ToThreadSafeViewModel();
			// Starts at the context's trigger method, or the first option when none matches. First
			// throws if the factory returns no options.
			SelectedTriggerMethodField = MobileThreadSafeFields.CreateMutable(this, TriggerMethods.FirstOrDefault(m => m.Value == _stopLossContext.TriggerMethod) ?? TriggerMethods.First(), OnSelectedTriggerMethodChanged);
			// The entry price trigger method starts with its default value of null.
			_entryPriceTriggerMethodField = MobileThreadSafeFields.CreateMutable<OrderTriggerMethod?>(this);
			// Trailing and guaranteed both start as false rather than being read from the context.
			// Their callbacks write each later change into the context.
			IsTrailingStopLossField = MobileThreadSafeFields.CreateMutable<bool>(this, OnIsTrailingStopLossChanged);
			IsGuaranteedStopLossField = MobileThreadSafeFields.CreateMutable<bool>(this, OnIsGuaranteedStopLossChanged);
			// For example, a limited-risk account gives false here, and a normal account gives
			// true.
			_isOrderTriggerMethodEnabledField = CalculatedFields.CreateCalculatedField(this, nameof(IsOrderTriggerMethodEnabled),
				() => !_tradingAccountInfoRepository.TradingAccountInfo.IsLimitedRisk);
			// The picker is titled with MobileStrings.TriggerSide and lists TriggerMethods with
			// the current selection marked. The chosen option is assigned to
			// SelectedTriggerMethod, so it reaches the context through that field's callback.
			SelectTriggerMethodCommand = pickerNavigationCommandFactory.Create(result => 
					SelectedTriggerMethod = result, 
				() => MobileStrings.TriggerSide,
				() => TriggerMethods,
				() => SelectedTriggerMethod);
			// Each of these six subscriptions has a matching removal in Dispose.
			_tradingAccountInfoRepository.TradingAccountInfo.Updated += OnTraderUpdated;
			_stopLossContext.IsEnabledChanged += OnStopLossContextIsEnabledChanged;
			_stopLossContext.PipsValueChanged += OnStopLossContextPipsValueChanged;
			_stopLossContext.IsTrailingChanged += OnStopLossContextIsTrailingChanged;
			_stopLossContext.IsGuaranteedChanged += OnStopLossContextIsGuaranteedChanged;
			_stopLossContext.TriggerMethodChanged += OnStopLossContextTriggerMethodChanged;
		}

		#endregion

		#region Properties
		
		/// <inheritdoc />
		public IThreadSafeValueSourceViewModel<StopLossState> StopLossStateViewModel { get; }

		/// <inheritdoc />
		public IThreadSafeValueSourceViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }

		/// <inheritdoc />
		public bool IsTrailingStopLoss
		{
			get => IsTrailingStopLossField.Get();
			set => IsTrailingStopLossField.Set(value);
		}

		/// <inheritdoc />
		public bool IsGuaranteedStopLoss
		{
			get => IsGuaranteedStopLossField.Get();
			set => IsGuaranteedStopLossField.Set(value);
		}
		
		/// <inheritdoc />
		public bool IsOrderTriggerMethodEnabled => _isOrderTriggerMethodEnabledField.Value;

		/// <summary>
		/// Returns only the enum value of the selected option.
		/// </summary>
		OrderTriggerMethod ISelectedTriggerMethodProvider.SelectedTriggerMethod => SelectedTriggerMethod.Value;

		/// <inheritdoc />
		public IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod
		{
			get => SelectedTriggerMethodField.Get();
			set => SelectedTriggerMethodField.Set(value);
		}

		/// <inheritdoc />
		public IEnumerable<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods => AllOrderTriggerMethodViewModels;

		/// <inheritdoc />
		public IMobileCommand SelectTriggerMethodCommand { get; }

		/// <inheritdoc />
		public OrderTriggerMethod? EntryPriceTriggerMethod
		{
			get => _entryPriceTriggerMethodField.Get();
			set => _entryPriceTriggerMethodField.Set(value);
		}

		/// <inheritdoc />
		public event Action OrderTriggerMethodChanged;

		private void OnIsGuaranteedStopLossChanged(bool latestvalue)
		{
			_stopLossContext.IsGuaranteed = latestvalue;
		}

		/// <summary>
		/// The context is updated before the event is raised, so handlers of
		/// OrderTriggerMethodChanged already find the new method in the context.
		/// </summary>
		private void OnSelectedTriggerMethodChanged(IListOptionViewModelWithValue<OrderTriggerMethod> newValue)
		{
			_stopLossContext.TriggerMethod = newValue.Value;
			OrderTriggerMethodChanged.Raise();
		}

		private void OnStopLossContextTriggerMethodChanged()
		{
			// First throws if no option matches the context's method. The constructor instead
			// falls back to the first option in that case.
			var selectedTriggerMethod = TriggerMethods.First(value => value.Value == _stopLossContext.TriggerMethod);
			SelectedTriggerMethod = selectedTriggerMethod;
		}

		private void OnStopLossContextIsGuaranteedChanged()
		{
			IsGuaranteedStopLoss = _stopLossContext.IsGuaranteed;
		}

		private void OnStopLossContextIsTrailingChanged()
		{
			IsTrailingStopLoss = _stopLossContext.IsTrailing;
		}

		private void OnIsTrailingStopLossChanged(bool latestvalue)
		{
			_stopLossContext.IsTrailing = latestvalue;
		}

		/// <summary>
		/// Called when pips value changed.
		/// </summary>
		protected override void OnPipsValueChanged()
		{
			// The base class raises PipsChanged and recalculates first. Only then is the pips
			// value copied into the context.
			base.OnPipsValueChanged();
			_stopLossContext.PipsValue = PipsValue;
		}

		/// <inheritdoc />
		protected override void OnIsEnabledChanged()
		{
			// The base handling runs before the enabled state is copied into the context.
			base.OnIsEnabledChanged();
			_stopLossContext.IsEnabled = IsEnabled;
		}

		private void OnTraderUpdated()
		{
			_isOrderTriggerMethodEnabledField.Refresh();
		}

		private void OnStopLossContextIsEnabledChanged()
		{
			IsEnabled = _stopLossContext.IsEnabled;
		}

		private void OnStopLossContextPipsValueChanged()
		{
			// The context's pips value is nullable, and a null value becomes 0 here.
			PipsValue = _stopLossContext.PipsValue.GetValueOrDefault();
		}

		/// <inheritdoc />
		public override void Dispose()
		{
			// Removing these handlers stops the context and the account info from calling into a
			// disposed view model.
			_tradingAccountInfoRepository.TradingAccountInfo.Updated -= OnTraderUpdated;
			_stopLossContext.IsEnabledChanged -= OnStopLossContextIsEnabledChanged;
			_stopLossContext.PipsValueChanged -= OnStopLossContextPipsValueChanged;
			_stopLossContext.IsTrailingChanged -= OnStopLossContextIsTrailingChanged;
			_stopLossContext.IsGuaranteedChanged -= OnStopLossContextIsGuaranteedChanged;
			_stopLossContext.TriggerMethodChanged -= OnStopLossContextTriggerMethodChanged;
			_isGuaranteedStopLossAllowedValueSource.Dispose();
			_entryPriceTriggerMethodField.Dispose();
			IsGuaranteedStopLossField.Dispose();
			IsTrailingStopLossField.Dispose();
			SelectedTriggerMethodField.Dispose();
			SelectTriggerMethodCommand.Dispose();
			StopLossStateViewModel.Dispose();
			GuaranteedStopLossStateViewModel.Dispose();
			// Disposes each option view model that the factory created.
			AllOrderTriggerMethodViewModels.DisposeAll();
			base.Dispose();
		}
		#endregion
	}
}
