/*
 * Drives one protection line of a pending order on the chart. It owns a protection price value
 * source whose dirty value holds the dragged or placeholder price. It also owns symbol, trade-side
 * and entry-price contexts that feed a validity source. Calculated fields for entry price,
 * protection price, direction, permission, state and color are refreshed together when any source,
 * the protection or the entry price changes. A gesture runs TouchDown, then Scroll calls, then
 * TouchUp or CancelScroll. TouchUp commits through ModifyProtection only if the price changed;
 * blocked or cancelled gestures clear the dirty value.
 */
namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection;

using System;
using System.Threading.Tasks;
using Core.Container;
using Mobile.ViewModels.Instrumentation.Threading;
using Domain;
using Domain.Context;
using Domain.Extensions;
using Domain.Promises;
using Domain.Protection;
using Domain.Symbols.Quotes;
using Domain.Trading;
using Colors;
using Context;
using Core.Container.Attributes;
using EntryPrice;
using Positions.EntryPrice;
using Protection;
using Positions.Protection;
using Trades;

public class ChartPendingOrderProtectionViewModel : BoundsViewModelBase, IChartProtectionViewModel
{
	private readonly ICalculatedField<bool> _canModifyProtectionField;
	private readonly ICalculatedField<int> _directionCoefficientField;
	private readonly IEntryPriceContextDisposable _entryPriceContextDisposable;
	private readonly ICalculatedField<double> _entryPriceField;
	private readonly IEntryPriceValidatableValueSource _entryPriceValidatableValueSource;
	private readonly IPendingOrderProtection _pendingOrderProtection;
	private readonly ICalculatedField<ProtectionColor> _protectionColorField;
	private readonly IProtectionIsValidValueSource _protectionIsValidValueSource;
	private readonly ICalculatedField<double?> _protectionPriceField;
	private readonly IProtectionPriceValueSource _protectionPriceValueSource;
	private readonly IProtectionViewModelStateCalculator _protectionViewModelStateCalculator;
	private readonly ICalculatedField<ProtectionViewModelState> _stateField;
	private readonly ISymbolContext _symbolContext;
	private readonly ITradeSideContext _tradeSideContext;
	/// <summary>
	/// Placeholder price, set from outside. It is applied on TouchDown only when the trade is
	/// selected and no protection price exists.
	/// </summary>
	private double _dirtyPrice;
	private bool _isSelected;
	/// <summary>
	/// Stays true for 80 ms after each TouchDown, so a release inside that window is treated as a
	/// tap and discarded by TouchUp.
	/// </summary>
	private bool _needsToPreventSingleClick;

	public ChartPendingOrderProtectionViewModel(
		IPendingOrderProtection pendingOrderProtection,
		IEntryPriceValidatableValueSource entryPriceValidatableValueSource,
		IPanelContext panelContext,
		IFactory<IPendingOrderProtection, IProtectionPriceValueSource> protectionPriceValueSourceFactory,
		IPendingOrderProtectionDetailsViewModelFactory protectionDetailsViewModelFactory,
		IProtectionViewModelStateCalculator protectionViewModelStateCalculator,
		IPendingOrderProtectionIsValidValueSourceFactory pendingOrderProtectionIsValidValueSourceFactory,
		IProtectionContextFactory protectionContextFactory)
	{
		_pendingOrderProtection = pendingOrderProtection;
		_entryPriceValidatableValueSource = entryPriceValidatableValueSource;
		_protectionPriceValueSource = protectionPriceValueSourceFactory.Create(_pendingOrderProtection);

		_symbolContext = protectionContextFactory.CreateSymbolContext(pendingOrderProtection.Symbol);
		_tradeSideContext = protectionContextFactory.CreateTradeSideContext(pendingOrderProtection);
		_entryPriceContextDisposable = protectionContextFactory.CreateEntryPriceContext(pendingOrderProtection);

		_protectionIsValidValueSource = pendingOrderProtectionIsValidValueSourceFactory.Create(
			_symbolContext, _tradeSideContext, _entryPriceContextDisposable, pendingOrderProtection, _protectionPriceValueSource);

		PanelContext = panelContext;
		_protectionViewModelStateCalculator = protectionViewModelStateCalculator;

		_directionCoefficientField = CalculatedFields.CreateCalculatedField(this, nameof(DirectionCoefficient), GetDirectionCoefficient);
		_entryPriceField = CalculatedFields.CreateCalculatedField(this, nameof(EntryPrice), GetEntryPrice);
		_protectionPriceField = CalculatedFields.CreateCalculatedField(this, nameof(ProtectionPrice), () => _protectionPriceValueSource.Value);
		_canModifyProtectionField = CalculatedFields.CreateCalculatedField(this, nameof(CanModifyProtection), GetCanModifyPropertyValue);
		_stateField = CalculatedFields.CreateCalculatedField(this, nameof(State), GetState);
		// Color gets an initial value computed here, after the State and CanModifyProtection
		// fields it reads already exist.
		_protectionColorField = CalculatedFields.CreateCalculatedField(this, nameof(ProtectionColor), GetProtectionColor, GetProtectionColor());

		ProtectionDetails = protectionDetailsViewModelFactory.Create(_pendingOrderProtection, _protectionPriceValueSource);
		ColorsViewModel = PanelContext.ChartContext.ColorsViewModel;

		// Each subscription below has a matching unsubscription in Dispose; add or remove them in
		// pairs.
		_protectionPriceValueSource.Invalidated += OnProtectionPriceInvalidated;
		_pendingOrderProtection.Updated += RefreshFieldsAndEntryPriceContext;

		_protectionIsValidValueSource.Invalidated += OnProtectionIsValidInvalidated;

		_entryPriceValidatableValueSource.Invalidated += OnEntryPriceValidatableInvalidated;
		_entryPriceValidatableValueSource.IsValidValueChanged += RefreshCalculatedFields;
	}

	public bool CanModifyProtection => _canModifyProtectionField.Value;
	public IChartColorsForUIThreadViewModel ColorsViewModel { get; }
	public ProtectionColor ProtectionColor => _protectionColorField.Value;

	public IPanelContext PanelContext { get; }

	public double EntryPrice => _entryPriceField.Value;

	public double? ProtectionPrice => _protectionPriceField.Value;

	public int DirectionCoefficient => _directionCoefficientField.Value;

	public ProtectionViewModelState State => _stateField.Value;

	public IProtectionDetailsViewModel ProtectionDetails { get; }

	public void SetIsSelected(bool isTradeSelected)
	{
		// Deselecting drops any dragged or placeholder price, so the line falls back to what the
		// price source reports.
		_isSelected = isTradeSelected;
		_stateField.Refresh();
		_protectionColorField.Refresh();

		if (!isTradeSelected)
		{
			ResetProtectionPrice();
		}
	}

	public void SetDirtyPrice(double dirtyPrice)
	{
		_dirtyPrice = dirtyPrice;
	}

	public void Scroll(double price)
	{
		// The price is rounded to the symbol's digits first, so the line and the protection get
		// the same value.
		var protectionPrice = _pendingOrderProtection.Symbol.DigitsInfo.RoundPrice(price);

		_protectionPriceValueSource.SetDirtyValue(protectionPrice);
		_pendingOrderProtection.Scroll(protectionPrice);
	}

	public void CancelScroll()
	{
		ResetProtectionPrice();
	}

	public void TouchUp()
	{
		// A release within 80 ms of TouchDown, or one made while modification is not allowed,
		// discards the drag and refreshes State.
		if (_needsToPreventSingleClick || !CanModifyProtection)
		{
			ResetProtectionPrice();
			_stateField.Refresh();

			return;
		}

		// Only a drag, or a touch on a visible placeholder for a missing protection, can commit;
		// other states leave things unchanged.
		if (_stateField.Value == ProtectionViewModelState.NotExistedVisible || _stateField.Value == ProtectionViewModelState.Dragging)
		{
			OnTouchUpSuccess();
		}
	}

	/// <summary>
	/// async void returns to the caller at the await. The tap-guard flag then clears on its own
	/// after the delay.
	/// </summary>
	public async void TouchDown()
	{
		// Puts the placeholder price in the dirty value before State and color are recomputed, so
		// both see it.
		SetDirtyPriceForFakeProtectionIfNeed();
		_stateField.Refresh();
		_protectionColorField.Refresh();

		_needsToPreventSingleClick = true;
		await Task.Delay(80);
		_needsToPreventSingleClick = false;
	}

	public void ResetProtectionPrice()
	{
		_protectionPriceValueSource.SetDirtyValue(null);
	}

	private void OnProtectionIsValidInvalidated()
	{
		RefreshCalculatedFields();
	}

	private bool GetCanModifyPropertyValue() => _entryPriceValidatableValueSource.IsValidValue && _protectionIsValidValueSource.Value;

	private double GetEntryPrice()
	{
		var entryPriceValue = _entryPriceValidatableValueSource.Value;

		// Uses the edited entry price when it has a value, otherwise the protection's own entry
		// price.
		return entryPriceValue ?? (double)_pendingOrderProtection.EntryPrice;
	}

	private void OnEntryPriceValidatableInvalidated()
	{
		RefreshFieldsAndEntryPriceContext();
	}

	private void RefreshFieldsAndEntryPriceContext()
	{
		UpdateEntryPriceContext();
		RefreshCalculatedFields();
	}

	private void SetDirtyPriceForFakeProtectionIfNeed()
	{
		if (_isSelected && !_pendingOrderProtection.ProtectionPrice.HasValue)
		{
			_protectionPriceValueSource.SetDirtyValue(_dirtyPrice);
		}
	}

	private void OnTouchUpSuccess()
	{
		// The dirty value stays until the modification completes. It is then cleared whatever the
		// result.
		if (_pendingOrderProtection.HasProtectionPriceChanges(_protectionPriceValueSource.Value))
		{
			_pendingOrderProtection.ModifyProtection(_protectionPriceValueSource.Value).OnCompleted(_ => ResetProtectionPrice());
		}
	}

	private void UpdateEntryPriceContext()
	{
		// Same fallback as GetEntryPrice, but in decimal. It is written to the entry-price context
		// that the validity source was built with.
		var entryPrice = _entryPriceValidatableValueSource.Value != null ? (decimal)_entryPriceValidatableValueSource.Value.Value : _pendingOrderProtection.EntryPrice;

		_entryPriceContextDisposable.Value = new EntryPrice(entryPrice);
	}

	private ProtectionColor GetProtectionColor()
	{
		// The placeholder check comes first, so a missing protection shows ReadyToCreate even when
		// it cannot be modified.
		if (State == ProtectionViewModelState.NotExistedVisible)
		{
			return ProtectionColor.ReadyToCreate;
		}
		else if (!CanModifyProtection)
		{
			return ProtectionColor.Disabled;
		}

		return _pendingOrderProtection.TradeSide.ToProtectionColor();
	}

	private void OnProtectionPriceInvalidated()
	{
		RefreshCalculatedFields();
	}

	private ProtectionViewModelState GetState()
	{
		return _protectionViewModelStateCalculator.GetState(_isSelected, _protectionPriceValueSource.Value, CanModifyProtection);
	}

	private int GetDirectionCoefficient() => _pendingOrderProtection.GetDirectionCoefficient();

	/// <summary>
	/// Permission and protection price are refreshed before State, and State before color, since
	/// the later getters read the earlier values.
	/// </summary>
	private void RefreshCalculatedFields()
	{
		_directionCoefficientField.Refresh();
		_entryPriceField.Refresh();
		_canModifyProtectionField.Refresh();
		_protectionPriceField.Refresh();
		_stateField.Refresh();
		_protectionColorField.Refresh();
	}

	/// <summary>
	/// Unhooks all handlers and disposes the owned contexts, value sources and details view model.
	/// The entry-price source and the protection were passed in and are not disposed here.
	/// </summary>
	public override void Dispose()
	{
		_entryPriceValidatableValueSource.IsValidValueChanged -= RefreshCalculatedFields;
		_entryPriceValidatableValueSource.Invalidated -= OnEntryPriceValidatableInvalidated;

		_tradeSideContext.Dispose();
		_symbolContext.Dispose();
		_entryPriceContextDisposable.Dispose();

		_pendingOrderProtection.Updated -= RefreshFieldsAndEntryPriceContext;
		_protectionPriceValueSource.Invalidated -= OnProtectionPriceInvalidated;

		_protectionIsValidValueSource.Invalidated -= OnProtectionIsValidInvalidated;

		ProtectionDetails.Dispose();

		_protectionPriceValueSource.Dispose();
		_protectionIsValidValueSource?.Dispose();

		base.Dispose();
	}
}
