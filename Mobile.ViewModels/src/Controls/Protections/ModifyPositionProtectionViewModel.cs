/*
 * Abstract base view model that edits one protection level of an open position as two linked
 * inputs: a distance in pips and an absolute price. Changing either input recomputes the other
 * from the position's side, entry price and digits info, and two flags stop these updates from
 * looping. Pips and the enabled flag are mirrored to and from a shared protection context. Profit,
 * balance percentage and estimated distance are rebuilt as value-source view models when pips,
 * validation errors or the position change.
 */
using Core.Container;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Protection;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Protection;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Orders;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.Domain.Trade;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.Protections
{
public abstract class ModifyPositionProtectionViewModel : ViewModelWithValidation, IModifyPositionProtectionViewModel
{
	public bool IsEnabled
	{
		get
		{
			return _isEnabled.Get();
		}
		set
		{
			_isEnabled.Set(value);
		}
	}

	public decimal PipsValue
	{
		get
		{
			return _pips.Get();
		}
		set
		{
			_pips.Set(value);
		}
	}

	/// <summary>
	/// Returns decimal.MaxValue, so the pips input has no upper bound; MinPipsValue likewise
	/// returns decimal.MinValue for the lower bound.
	/// </summary>
	public decimal? MaxPipsValue
	{
		get
		{
			return decimal.MaxValue;
		}
	}

	public decimal? MinPipsValue
	{
		get
		{
			return decimal.MinValue;
		}
	}

	public decimal PipsDefaultValue { get; }

	public IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }

	public decimal Price
	{
		get
		{
			return _price.Get();
		}
		set
		{
			_price.Set(value);
		}
	}

	public IThreadSafeValueSourceViewModel<decimal?> BalancePercent
	{
		get
		{
			return _balancePercent;
		}
		private set
		{
			// Assigning the same instance is a no-op, so the current view model is not disposed
			// while still in use.
			if (ReferenceEquals(_balancePercent, value))
			{
				return;
			}

			// The shared null placeholder is reused across assignments and is disposed only in
			// Dispose, so it is skipped here. Any other previous view model is owned by this class
			// and is disposed when replaced.
			if (!ReferenceEquals(_balancePercent, _defaultDecimalValue)) _balancePercent?.Dispose();
			_balancePercent = value;
			RaisePropertyChanged();
		}
	}

	public IThreadSafeValueSourceViewModel<string> Profit
	{
		get
		{
			return _profit;
		}
		private set
		{
			if (ReferenceEquals(_profit, value))
			{
				return;
			}

			if (!ReferenceEquals(_profit, _defaultStringValue)) _profit?.Dispose();
			_profit = value;
			RaisePropertyChanged();
		}
	}

	public IThreadSafeValueSourceViewModel<decimal?> EstimatedDistance
	{
		get
		{
			return _estimatedDistance;
		}
		private set
		{
			if (ReferenceEquals(_estimatedDistance, value))
			{
				return;
			}

			// No placeholder is used for this property, so every replaced instance is disposed.
			_estimatedDistance?.Dispose();
			_estimatedDistance = value;
			RaisePropertyChanged();
		}
	}

	private void OnProtectionContextIsEnabledChanged()
	{
		IsEnabled = _protectionContext.IsEnabled;
	}

	private void OnProtectionContextPipsValueChanged()
	{
		// A null pips value in the context is taken as zero.
		PipsValue = _protectionContext.PipsValue.GetValueOrDefault();
	}

	protected ModifyPositionProtectionViewModel(IModifyPositionProtectionViewModelValidator validator,
												IPositionContext positionContext,
												ISymbolContext symbolContext,
												IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
												IProfitValuesFactory profitValuesFactory,
												IOrderValuesFactory orderValuesFactory,
												IPipsCalculationService pipsCalculationService,
												IPipsDefaultValueService pipsDefaultValueService,
												IThreadSafeValueSourceViewModelFactory threadSafeValueSourceViewModelFactory,
												IProtectionContext protectionContext,
												IValidationAdapterFactory validationAdapterFactory,
												IMainThreadDispatcher mainThreadDispatcher)
		: base(validator, validationAdapterFactory, ValidationMode.Always)
	{
		_validator = validator;
		_positionContext = positionContext;
		_profitValuesFactory = profitValuesFactory;
		_orderValuesFactory = orderValuesFactory;
		_pipsCalculationService = pipsCalculationService;
		_protectionContext = protectionContext;

		DigitsInfoViewModel = threadSafeValueSourceViewModelFactory.Create(digitsInfoValueSourceFactory.Create(symbolContext));
		// Placeholders shown in place of balance percentage and profit while validation reports
		// errors.
		_defaultDecimalValue = threadSafeValueSourceViewModelFactory.Create<decimal?>(new ConstantValueSource<decimal?>(null));
		_defaultStringValue = threadSafeValueSourceViewModelFactory.Create<string>(new ConstantValueSource<string>("-"));
		_isEnabled = MobileThreadSafeFields.CreateMutable<bool>(this, OnIsEnabledChanged);
		_price = MobileThreadSafeFields.CreateMutable<decimal>(this, OnPriceChanged);

		// The starting pips come from the position's own pips through the default-value service,
		// and the same value becomes PipsDefaultValue.
		var defaultPips = pipsDefaultValueService.GetDefaultValueForModify(_positionContext.Value.Pips);
		_pips = MobileThreadSafeFields.CreateMutable(this, defaultPips, OnPipsChanged);
		PipsDefaultValue = defaultPips;

		// This write happens before the PipsValueChanged handler is attached below, so it does not
		// come back through OnProtectionContextPipsValueChanged.
		_protectionContext.PipsValue = defaultPips;

		// Price is derived from the default pips later, on the main thread at low priority, rather
		// than inside the constructor.
		mainThreadDispatcher.ExecuteAsync(CalculatePrice, DispatcherPriority.Low, PublicCancellationToken.None);

		_positionContext.PositionUpdated += PositionChanged;
		_positionContext.ValueChanged += PositionChanged;

		_protectionContext.IsEnabledChanged += OnProtectionContextIsEnabledChanged;
		_protectionContext.PipsValueChanged += OnProtectionContextPipsValueChanged;
	}

	#region ViewModelWithValidation Members

	protected override void OnErrorsChanged()
	{
		base.OnErrorsChanged();

		InitializeBalanceAndProfit();
	}

	private void InitializeBalanceAndProfit()
	{
		// While errors exist, the placeholders are shown. Otherwise, new profit and
		// balance-percentage sources are built from the current symbol, size and pips, and the
		// setters dispose the ones they replace.
		if (HasErrors)
		{
			BalancePercent = _defaultDecimalValue;
			Profit = _defaultStringValue;
		}
		else
		{
			BalancePercent = _profitValuesFactory.GrossProfitInBalancePercentage(Symbol, Size, PipsValue).ToThreadSafeViewModel();
			Profit = _profitValuesFactory.GrossProfitInDepositAssetAsString(Symbol, Size, PipsValue).ToThreadSafeViewModel();
		}
	}

	#endregion

	/// <summary>
	/// Runs on both PositionUpdated and ValueChanged of the position context. An override that
	/// skips this base call leaves profit and distance built from the old position.
	/// </summary>
	protected virtual void PositionChanged()
	{
		InitializeBalanceAndProfit();
		InitializeEstimatedDistance();
	}

	protected void InitializeEstimatedDistance()
	{
		// The distance is measured for the opposite of the position's trade side, at the current
		// Price and with the overridable trigger method.
		EstimatedDistance = _orderValuesFactory.CreateCurrentDistanceValue(Symbol, TradeSide.Invert(), Price, OrderTriggerMethod).ToThreadSafeViewModel();
	}

	private void OnIsEnabledChanged()
	{
		_protectionContext.IsEnabled = IsEnabled;
	}

	private void OnPriceChanged()
	{
		try
		{
			// While this flag is set, CalculatePips may set PipsValue and so reach OnPipsChanged.
			// Its CalculatePrice then returns early instead of overwriting the price just entered.
			_updatingPrice = true;

			InitializeEstimatedDistance();
			CalculatePips();
		}
		finally
		{
			_updatingPrice = false;
		}
	}

	private void OnPipsChanged()
	{
		try
		{
			// Mirrors OnPriceChanged: if setting Price below comes back through OnPriceChanged,
			// this flag makes CalculatePips return early.
			_updatingPips = true;

			_protectionContext.PipsValue = PipsValue;
			InitializeBalanceAndProfit();
			CalculatePrice();
		}
		finally
		{
			_updatingPips = false;
		}
	}

	protected virtual OrderTriggerMethod OrderTriggerMethod
	{
		get
		{
			return OrderTriggerMethod.Default;
		}
	}

	/// <summary>
	/// These properties read the position context on every access, so they track the current
	/// position without caching.
	/// </summary>
	private Size Size
	{
		get
		{
			return _positionContext.Value.Size;
		}
	}

	private ISymbol Symbol
	{
		get
		{
			return _positionContext.Value.Symbol;
		}
	}

	private TradeSide TradeSide
	{
		get
		{
			return _positionContext.Value.TradeSide;
		}
	}

	private decimal EntryPrice
	{
		get
		{
			return _positionContext.Value.EntryPrice;
		}
	}

	protected IPosition Position
	{
		get
		{
			return _positionContext.Value;
		}
	}

	private void CalculatePrice()
	{
		if (_updatingPrice)
		{
			return;
		}

		// Converts pips to a price measured from the entry price, using the trade side and the
		// symbol's digits info.
		var price = StaticPriceCalculationService.CalculatePrice(PipsValue, TradeSide, Symbol.DigitsInfo, EntryPrice);

		Price = price;
	}

	private void CalculatePips()
	{
		if (_updatingPips)
		{
			return;
		}

		// The inverse conversion: the distance from the entry price to Price, expressed in pips
		// using the trade side and the symbol's pip size.
		var pips = _pipsCalculationService.CalculateProfitInPips(TradeSide, EntryPrice, Price, Symbol.DigitsInfo.PipSize);

		PipsValue = pips;
	}

	#region Disposable

	public override void Dispose()
	{
		// Handlers are detached first, so no context event can reach this object while its fields
		// are being disposed.
		_positionContext.PositionUpdated -= PositionChanged;
		_positionContext.ValueChanged -= PositionChanged;

		_protectionContext.IsEnabledChanged -= OnProtectionContextIsEnabledChanged;
		_protectionContext.PipsValueChanged -= OnProtectionContextPipsValueChanged;

		_defaultDecimalValue.Dispose();
		_defaultStringValue.Dispose();
		_isEnabled.Dispose();
		_pips.Dispose();
		_price.Dispose();

		// Setting null disposes the current non-placeholder instances through the setters; the
		// placeholders were already disposed above.
		BalancePercent = default;
		Profit = default;
		EstimatedDistance = default;

		_validator.Dispose();
		DigitsInfoViewModel.Dispose();

		base.Dispose();
	}

	#endregion

	private readonly IThreadSafeValueSourceViewModel<decimal?> _defaultDecimalValue;
	private readonly IThreadSafeValueSourceViewModel<string> _defaultStringValue;
	private readonly IMobileThreadSafeField<bool> _isEnabled;
	private readonly IOrderValuesFactory _orderValuesFactory;
	private readonly IMobileThreadSafeField<decimal> _pips;
	private readonly IPipsCalculationService _pipsCalculationService;
	private readonly IPositionContext _positionContext;
	private readonly IMobileThreadSafeField<decimal> _price;
	private readonly IProfitValuesFactory _profitValuesFactory;
	private readonly IProtectionContext _protectionContext;
	private readonly IModifyPositionProtectionViewModelValidator _validator;

	private IThreadSafeValueSourceViewModel<decimal?> _balancePercent;
	private IThreadSafeValueSourceViewModel<decimal?> _estimatedDistance;

	private IThreadSafeValueSourceViewModel<string> _profit;

	/// <summary>
	/// Re-entrancy guards for the pips and price update cycle. Each flag is set only while its own
	/// change handler runs.
	/// </summary>
	private bool _updatingPips;
	private bool _updatingPrice;
}
}
