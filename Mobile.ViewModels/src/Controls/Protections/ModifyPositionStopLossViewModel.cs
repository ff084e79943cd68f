/*
 * Backs the screen that edits the stop loss of an open position, keeping the guaranteed, trailing
 * and trigger-method choices in two-way sync with a shared stop loss context. Each of those
 * settings lives in a thread-safe mutable field. The field's change callback writes the value into
 * the context, and the context's change events write values back into the field. The constructor
 * builds the state view models and picks the starting trigger method. It then subscribes to
 * account and context events and finally seeds the guaranteed flag from the position. Dispose
 * removes those subscriptions and disposes the owned fields, command and value sources.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Mobile.Domain.Account;
using Core.Binding.Core;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Protection.StopLoss;
using Mobile.Domain.Traders;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.ValueSources;
using Mobile.Indicators.Trade;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.ValueSources.Orders;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Protections
{
    public class ModifyPositionStopLossViewModel : ModifyPositionProtectionViewModel, IModifyPositionStopLossViewModel
    {
	    /// <summary>
	    /// Built once in the constructor. TriggerMethods returns this same array, and
	    /// GetTriggerMethodViewModelFromContext searches it, so it must be assigned before the
	    /// selected trigger method field is created.
	    /// </summary>
	    readonly IListOptionViewModelWithValue<OrderTriggerMethod>[] _allOrderTigerMethodViewModels;
	    readonly IGuaranteedStopLossStateValueSource _guaranteedStopLossStateValueSource;
	    readonly IIsGuaranteedStopLossAllowedValueSource _isGuaranteedStopLossAllowedValueSource;
	    readonly IMobileThreadSafeField<bool> _isGuaranteedStopLossField;
	    /// <summary>
	    /// Holds the negation of the account's IsLimitedRisk flag. It only recomputes when
	    /// OnTraderUpdated calls Refresh.
	    /// </summary>
	    readonly ICalculatedField<bool> _isOrderTriggerMethodEnabledField;
	    readonly IMobileThreadSafeField<IListOptionViewModelWithValue<OrderTriggerMethod>> _selectedTriggerMethodField;
	    readonly IStopLossContext _stopLossContext;
	    readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
	    readonly IMobileThreadSafeField<bool> _trailingStopLossField;

	    public ModifyPositionStopLossViewModel(IContext<TradeSide> tradeSideContext, ISymbolContext symbolContext, IStopLossContext stopLossContext,
		    IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
		    IModifyPositionStopLossViewModelValidatorFactory stopLossViewModelValidatorFactory, IPositionContext positionContext,
		    IProfitValuesFactory profitValuesFactory, IOrderValuesFactory orderValuesFactory,
		    ITradingAccountInfoRepository tradingAccountInfoRepository,
		    IPipsCalculationService pipsCalculationService, IStopLossPipsDefaultValueService stopLossPipsDefaultValueService,
		    ISymbolContextStopLossStateValueSourceFactory symbolContextStopLossStateValueSourceFactory,
		    IGuaranteedStopLossStateValueSourceFactory guaranteedStopLossStateValueSourceFactory,
		    IMobileIsGuaranteedStopLossAllowedValueSourceFactory mobileIsGuaranteedStopLossAllowedValueSourceFactory,
		    IThreadSafeValueSourceViewModelFactory threadSafeValueSourceViewModelFactory,
		    IPickerNavigationCommandFactory pickerNavigationCommandFactory,
		    IOrderTriggerMethodViewModelsFactory orderTriggerMethodViewModelsFactory,
		    IValidationAdapterFactory validationAdapterFactory,
		    IMainThreadDispatcher mainThreadDispatcher)
		    : base(
			    stopLossViewModelValidatorFactory.Create(symbolContext, positionContext, tradeSideContext), positionContext, symbolContext,
			    digitsInfoValueSourceFactory, profitValuesFactory, orderValuesFactory, pipsCalculationService, stopLossPipsDefaultValueService,
			    threadSafeValueSourceViewModelFactory, stopLossContext, validationAdapterFactory, mainThreadDispatcher)
	    {
		    _tradingAccountInfoRepository = tradingAccountInfoRepository;
		    _stopLossContext = stopLossContext;

		    // Created before the guaranteed state value source because that source is built from
		    // it. It is disposed explicitly in Dispose.
		    _isGuaranteedStopLossAllowedValueSource =
			    mobileIsGuaranteedStopLossAllowedValueSourceFactory.Create(symbolContext);

		    _guaranteedStopLossStateValueSource =
			    guaranteedStopLossStateValueSourceFactory.CreateForModifyPosition(_isGuaranteedStopLossAllowedValueSource);

		    _allOrderTigerMethodViewModels = orderTriggerMethodViewModelsFactory.CreateAll();

		    StopLossStateViewModel =
			    symbolContextStopLossStateValueSourceFactory.Create(symbolContext).AsEager().ToThreadSafeViewModel();
		    GuaranteedStopLossStateViewModel =
			    _guaranteedStopLossStateValueSource.AsEager(ThreadKind.UI).ToThreadSafeViewModel();

		    // Starts at the context's trigger method, or the first option when none matches.
		    // Later context values are picked up when TriggerMethodChanged fires.
		    _selectedTriggerMethodField =
			    MobileThreadSafeFields.CreateMutable(this, GetTriggerMethodViewModelFromContext(), OnTriggerMethodChanged);
		    // Starts at false. The callback pushes every new value into the stop loss context.
		    _trailingStopLossField = MobileThreadSafeFields.CreateMutable<bool>(this, OnIsTrailingChanged);
		    _isGuaranteedStopLossField = MobileThreadSafeFields.CreateMutable<bool>(this, OnIsGuaranteedChanged);
		    // The lambda reads the repository's current account info each time the field is
		    // refreshed, and the property name lets bindings see the change.
		    _isOrderTriggerMethodEnabledField = CalculatedFields.CreateCalculatedField(
			    this, nameof(IsOrderTriggerMethodEnabled),
			    () => !_tradingAccountInfoRepository.TradingAccountInfo.IsLimitedRisk);

		    // Assigning the picked result goes through the SelectedTriggerMethod setter, so a pick
		    // also updates the context and recalculates the estimated distance.
		    SelectTriggerMethodCommand = pickerNavigationCommandFactory.Create(
			    result => { SelectedTriggerMethod = result; },
			    () => MobileStrings.TriggerSide,
			    () => TriggerMethods, () => SelectedTriggerMethod);

		    // Subscriptions come after all fields exist, because each handler writes to one of
		    // them.
		    _tradingAccountInfoRepository.TradingAccountInfo.Updated += OnTraderUpdated;
		    _stopLossContext.IsGuaranteedChanged += UpdateIsGuaranteedFromContext;
		    _stopLossContext.IsTrailingChanged += UpdateIsTrailingFromContext;
		    _stopLossContext.TriggerMethodChanged += UpdateTriggerMethodFromContext;

		    // Runs last, so the field it sets and the guaranteed state source it updates are both
		    // ready.
		    SetIsGuaranteedStopLossValue();
	    }

	    /// <summary>
	    /// Base-class calculations read the trigger method from whichever option is currently
	    /// selected.
	    /// </summary>
	    protected override OrderTriggerMethod OrderTriggerMethod { get { return SelectedTriggerMethod.Value; } }

	    public IThreadSafeValueSourceViewModel<StopLossState> StopLossStateViewModel { get; }
	    public IThreadSafeValueSourceViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }

	    public bool IsGuaranteedStopLoss
	    {
		    get { return _isGuaranteedStopLossField.Get(); }
		    set { _isGuaranteedStopLossField.Set(value); }
	    }

	    public bool IsTrailingStopLoss
	    {
		    get { return _trailingStopLossField.Get(); }
		    set { _trailingStopLossField.Set(value); }
	    }

	    public IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod
	    {
		    get { return _selectedTriggerMethodField.Get(); }
		    set { _selectedTriggerMethodField.Set(value); }
	    }

	    public IEnumerable<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods
	    {
		    get { return _allOrderTigerMethodViewModels; }
	    }

	    public IMobileCommand SelectTriggerMethodCommand { get; }

	    public bool IsOrderTriggerMethodEnabled
	    {
		    get { return _isOrderTriggerMethodEnabledField.Value; }
	    }

	    void UpdateTriggerMethodFromContext()
	    {
		    SelectedTriggerMethod = GetTriggerMethodViewModelFromContext();
	    }

	    IListOptionViewModelWithValue<OrderTriggerMethod> GetTriggerMethodViewModelFromContext()
	    {
		    // Falls back to the first option when the context's trigger method matches none. For
		    // example, a context value absent from the options array selects option zero. With an
		    // empty array, First throws InvalidOperationException.
		    return TriggerMethods.FirstOrDefault(m => m.Value == _stopLossContext.TriggerMethod)
		           ?? TriggerMethods.First();
	    }

	    void UpdateIsTrailingFromContext()
	    {
		    IsTrailingStopLoss = _stopLossContext.IsTrailing;
	    }

	    void UpdateIsGuaranteedFromContext()
	    {
		    IsGuaranteedStopLoss = _stopLossContext.IsGuaranteed;
	    }

	    void OnIsTrailingChanged()
	    {
		    _stopLossContext.IsTrailing = IsTrailingStopLoss;
	    }

	    void OnIsGuaranteedChanged()
	    {
		    _stopLossContext.IsGuaranteed = IsGuaranteedStopLoss;
	    }

	    /// <summary>
	    /// Storing the method first means InitializeEstimatedDistance sees the new value through
	    /// OrderTriggerMethod.
	    /// </summary>
	    void OnTriggerMethodChanged()
	    {
		    _stopLossContext.TriggerMethod = SelectedTriggerMethod.Value;

		    InitializeEstimatedDistance();
	    }

	    /// <summary>
	    /// Takes the flag from the current position, then hands that same value to the guaranteed
	    /// state source.
	    /// </summary>
	    void SetIsGuaranteedStopLossValue()
	    {
		    IsGuaranteedStopLoss = Position.IsGuaranteedStopLoss;
		    _guaranteedStopLossStateValueSource.SetGsl(IsGuaranteedStopLoss);
	    }

	    void OnTraderUpdated()
	    {
		    _isOrderTriggerMethodEnabledField.Refresh();
	    }

	    /// <summary>
	    /// The base handling runs first, then the guaranteed flag is re-seeded from the new
	    /// position.
	    /// </summary>
	    protected override void PositionChanged()
	    {
		    base.PositionChanged();
		    SetIsGuaranteedStopLossValue();
	    }

	    public override void Dispose()
	    {
		    // Handlers are detached before the fields are disposed, so a late context or account
		    // event does not reach a disposed field.
		    _tradingAccountInfoRepository.TradingAccountInfo.Updated -= OnTraderUpdated;
		    _stopLossContext.IsGuaranteedChanged -= UpdateIsGuaranteedFromContext;
		    _stopLossContext.IsTrailingChanged -= UpdateIsTrailingFromContext;
		    _stopLossContext.TriggerMethodChanged -= UpdateTriggerMethodFromContext;

		    SelectTriggerMethodCommand.Dispose();
		    _isGuaranteedStopLossField.Dispose();
		    _selectedTriggerMethodField.Dispose();
		    _trailingStopLossField.Dispose();
		    _isGuaranteedStopLossAllowedValueSource.Dispose();
		    StopLossStateViewModel.Dispose();
			GuaranteedStopLossStateViewModel.Dispose();

		    base.Dispose();
	    }
    }
}
