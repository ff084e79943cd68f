/*
 * Presents one position's protection level on a chart as a bindable view model, and each public
 * value is read from a calculated field that is refreshed explicitly. The protection price comes
 * from a per-protection value source that can hold a dirty, uncommitted value. Scroll writes
 * rounded prices into it, TouchUp commits it through ModifyProtection, and ResetProtectionPrice
 * clears it. Updates from the protection, spot price changes on its position and invalidation of
 * the price source refresh every calculated field, while invalidation of the entry price source
 * refreshes only the entry price. Dispose detaches every handler attached in the constructor and
 * disposes the sources, contexts and details created here.
 */
using Mobile.Domain.Promises;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Protection;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    /// <summary>
    /// Drives the protection line's state and colour from the selection flag, the touch handlers
    /// and the price value source.
    /// </summary>
    public class ChartPositionProtectionViewModel :
        BoundsViewModelBase,
        IChartProtectionViewModel
    {
        private readonly ICalculatedField<bool> _canModifyProtectionField;
        private readonly ICalculatedField<int> _directionCoefficientField;
        private readonly ICalculatedField<double> _entryPriceField;
        private readonly IEntryPriceValidatableValueSource _entryPriceValidatableValueSource;
        private readonly IPositionProtection _positionProtection;
        private readonly IProtectionAdditionDetector _protectionAdditionDetector;
        private readonly ICalculatedField<ProtectionColor> _protectionColorField;
        private readonly IProtectionIsValidValueSource _protectionIsValidValueSource;
        private readonly ICalculatedField<double?> _protectionPriceField;
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;
        private readonly IProtectionViewModelStateCalculator _protectionViewModelStateCalculator;
        private readonly ICalculatedField<ProtectionViewModelState> _stateField;
        private readonly ISymbolContext _symbolContext;
        private readonly ITradeSideContext _tradeSideContext;
        /// <summary>
        /// Price handed in through SetDirtyPrice; only TouchDown reads it, to place a protection
        /// that does not exist yet.
        /// </summary>
        private double _dirtyPrice;
        private bool _isSelected;
        /// <summary>
        /// True for 80 ms after TouchDown; a TouchUp inside that window counts as a tap and commits
        /// nothing.
        /// </summary>
        private bool _needsToPreventSingleClick;

        public ChartPositionProtectionViewModel(IPositionProtection positionProtection, IEntryPriceValidatableValueSource entryPriceValidatableValueSource,
                                                IPanelContext panelContext, IFactory<IPositionProtection, IProtectionPriceValueSource> protectionPriceValueSourceFactory,
                                                IPositionProtectionDetailsViewModelFactory positionProtectionDetailsViewModelFactory,
                                                IProtectionViewModelStateCalculator protectionViewModelStateCalculator, IPositionProtectionIsValidValueSourceFactory positionProtectionIsValidValueSourceFactory,
                                                IProtectionContextFactory protectionContextFactory, IProtectionAdditionDetector protectionAdditionDetector)
        {
            _positionProtection = positionProtection;
            _entryPriceValidatableValueSource = entryPriceValidatableValueSource;
            // The price value source, the contexts and the validity source are created per
            // instance, and Dispose disposes them.
            _protectionPriceValueSource = protectionPriceValueSourceFactory.Create(_positionProtection);
            _symbolContext = protectionContextFactory.CreateSymbolContext(_positionProtection.Symbol);
            _tradeSideContext = protectionContextFactory.CreateTradeSideContext(positionProtection);
            // Needs the two contexts and the price source, so it must come after the three lines
            // above.
            _protectionIsValidValueSource = positionProtectionIsValidValueSourceFactory.Create(_symbolContext, _tradeSideContext, positionProtection, _protectionPriceValueSource);
            PanelContext = panelContext;
            _protectionViewModelStateCalculator = protectionViewModelStateCalculator;
            _protectionAdditionDetector = protectionAdditionDetector;

            // Each of these three events refreshes all calculated fields through
            // RefreshCalculatedFields.
            _positionProtection.Updated += RefreshCalculatedFields;
            _protectionPriceValueSource.Invalidated += OnProtectionPriceInvalidated;
            _positionProtection.Position.SpotPriceChanged += RefreshCalculatedFields;
            _directionCoefficientField = this.CreateCalculatedField(nameof(DirectionCoefficient), GetDirectionCoefficient);
            _entryPriceField = this.CreateCalculatedField(nameof(EntryPrice), GetEntryPrice);
            _protectionPriceField = this.CreateCalculatedField(nameof(ProtectionPrice), () => _protectionPriceValueSource.Value);
            _canModifyProtectionField = this.CreateCalculatedField(nameof(CanModifyProtection), () => _protectionIsValidValueSource.Value);
            _stateField = this.CreateCalculatedField(nameof(State), GetState);
            // The initial colour is computed immediately, and GetProtectionColor reads State and
            // CanModifyProtection, so those two fields must be created before this line.
            _protectionColorField = this.CreateCalculatedField(nameof(ProtectionColor), GetProtectionColor, GetProtectionColor());
            ProtectionDetails = positionProtectionDetailsViewModelFactory.Create(_positionProtection, _protectionPriceValueSource);
            ColorsViewModel = PanelContext.ChartContext.ColorsViewModel;
            _entryPriceValidatableValueSource.Invalidated += OnEntryPriceValidatableInvalidated;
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

        /// <summary>
        /// State and colour both depend on _isSelected, so both are refreshed; any dirty price from
        /// a previous gesture is then cleared.
        /// </summary>
        public void SetIsSelected(bool isTradeSelected)
        {
            _isSelected = isTradeSelected;
            _stateField.Refresh();
            _protectionColorField.Refresh();

            ResetProtectionPrice();
        }

        public void SetDirtyPrice(double dirtyPrice)
        {
            _dirtyPrice = dirtyPrice;
        }

        /// <summary>
        /// Rounds to the symbol's digits first, so the dirty value shown and the price later
        /// committed agree, for example 1.234567 rounded to the symbol's precision.
        /// </summary>
        public void Scroll(double price)
        {
            var correctedPrice = _positionProtection.Symbol.DigitsInfo.RoundPrice(price);

            _protectionPriceValueSource.SetDirtyValue(correctedPrice);
            _positionProtection.Scroll(correctedPrice);
        }

        public void CancelScroll()
        {
            ResetProtectionPrice();
        }

        /// <summary>
        /// Commits the dragged or newly placed price, unless the touch was a quick tap or the
        /// protection cannot be modified.
        /// </summary>
        public void TouchUp()
        {
            // A quick tap or a blocked modification drops the dirty price and refreshes state, so
            // the line returns to its saved position.
            if (_needsToPreventSingleClick || !CanModifyProtection)
            {
                ResetProtectionPrice();
                _stateField.Refresh();
                return;
            }

            // Only creating (NotExistedVisible) or dragging leads to a commit; any other state
            // ignores the touch-up.
            if (_stateField.Value == ProtectionViewModelState.NotExistedVisible ||
                _stateField.Value == ProtectionViewModelState.Dragging)
            {
                OnTouchUpSuccess();
            }
        }

        /// <summary>
        /// async void, so the caller is not held by the delay; the flag clears on its own 80 ms
        /// later.
        /// </summary>
        public async void TouchDown()
        {
            // Seeds the dirty price before refreshing, so the state calculator and the colour
            // already see the placed price.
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

        /// <summary>
        /// Prefers the validatable entry price; when that is null, falls back to the protection's
        /// own entry price cast to double.
        /// </summary>
        private double GetEntryPrice()
        {
            return _entryPriceValidatableValueSource.Value ?? (double)_positionProtection.EntryPrice;
        }

        private void OnEntryPriceValidatableInvalidated()
        {
            _entryPriceField.Refresh();
        }

        /// <summary>
        /// Only for a selected trade whose protection has no saved price: _dirtyPrice becomes the
        /// value source's dirty value, which lets a protection that is not yet created show a line.
        /// </summary>
        private void SetDirtyPriceForFakeProtectionIfNeed()
        {
            if (_isSelected && !_positionProtection.ProtectionPrice.HasValue)
            {
                _protectionPriceValueSource.SetDirtyValue(_dirtyPrice);
            }
        }

        /// <summary>
        /// Sends the current, possibly dirty, price as the new protection and clears the dirty
        /// value once the returned promise completes.
        /// </summary>
        private void OnTouchUpSuccess()
        {
            Debug.Assert(_positionProtection != null);

            var correctedPrice = _protectionPriceValueSource.Value;

            // An unchanged price returns here without sending anything, and the dirty value is
            // left as it is.
            if (!_positionProtection.HasProtectionPriceChanges(correctedPrice))
            {
                return;
            }

            var modifyPromise = _positionProtection.ModifyProtection(correctedPrice);

            modifyPromise.OnCompleted(_ => ResetProtectionPrice());

            // The detector gets the promise together with the protection and price it was sent
            // for.
            _protectionAdditionDetector.ObservePromise(modifyPromise, _positionProtection, correctedPrice);
        }

        /// <summary>
        /// ReadyToCreate takes precedence; otherwise the trade side's colour is used when the
        /// protection can be modified, and Disabled when it cannot.
        /// </summary>
        private ProtectionColor GetProtectionColor()
        {
            if (State == ProtectionViewModelState.NotExistedVisible)
            {
                return ProtectionColor.ReadyToCreate;
            }

            return CanModifyProtection ? _positionProtection.TradeSide.ToProtectionColor() : ProtectionColor.Disabled;
        }

        private void OnProtectionPriceInvalidated()
        {
            RefreshCalculatedFields();
        }

        /// <summary>
        /// The state comes from selection, the current price (dirty or saved) and modifiability,
        /// all passed to the calculator.
        /// </summary>
        private ProtectionViewModelState GetState()
        {
            return _protectionViewModelStateCalculator.GetState(_isSelected, _protectionPriceValueSource.Value, CanModifyProtection);
        }

        private int GetDirectionCoefficient()
        {
            return _positionProtection.GetDirectionCoefficient();
        }

        /// <summary>
        /// State and colour are refreshed after the fields they read, and colour comes last because
        /// it reads State.
        /// </summary>
        private void RefreshCalculatedFields()
        {
            _directionCoefficientField.Refresh();
            _entryPriceField.Refresh();
            _protectionPriceField.Refresh();
            _canModifyProtectionField.Refresh();
            _stateField.Refresh();
            _protectionColorField.Refresh();
        }

        /// <summary>
        /// Detaches the same handlers attached in the constructor before disposing the objects that
        /// raise them.
        /// </summary>
        public override void Dispose()
        {
            _entryPriceValidatableValueSource.Invalidated -= OnEntryPriceValidatableInvalidated;
            _tradeSideContext.Dispose();
            _symbolContext.DisposeIfDisposable();
            _positionProtection.Updated -= RefreshCalculatedFields;
            _protectionPriceValueSource.Invalidated -= OnProtectionPriceInvalidated;
            _positionProtection.Position.SpotPriceChanged -= RefreshCalculatedFields;
            ProtectionDetails.Dispose();
            _protectionPriceValueSource.Dispose();
            _protectionIsValidValueSource?.Dispose();

            base.Dispose();
        }
    }
}
