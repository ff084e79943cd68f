/*
 * Presents one open position's live figures to the UI as cached calculated fields: net profit,
 * used margin, entry and estimated close prices, and stop-loss and take-profit distances. It also
 * holds user-editable deep-link data (direction, size, stop loss, take profit) and two error
 * flags. The constructor builds every field first and then subscribes to the position context, its
 * calculated values and the deposit asset sources. Each handler refreshes only the fields whose
 * inputs changed. The two error flags feed a combined HasErrors field, and GetPosition yields a
 * snapshot only while that field is false. Dispose detaches the handlers and disposes what this
 * instance created.
 */
using System;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Positions {
    public sealed class PositionContextViewModel : ViewModel, IPositionContextViewModel {
        /// <summary>
        /// The deposit asset digits and name are inputs to money formatting, so the Invalidated
        /// events on both sources re-run the margin and net profit text.
        /// </summary>
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;
        private readonly ICalculatedField<Quote> _entryPriceField;
        private readonly ICalculatedField<Quote?> _estimatedClosePriceField;
        private readonly ICalculatedField<bool> _hasErrorsField;
        /// <summary>
        /// Each flag is created with RefreshHasErrors as its change callback, so setting either one
        /// recomputes the combined HasErrors field.
        /// </summary>
        private readonly IMobileThreadSafeField<bool> _isProtectionHasErrorsField;
        private readonly IMobileThreadSafeField<bool> _mainHasErrorsField;
        private readonly ICalculatedField<string> _marginField;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICalculatedField<decimal?> _netProfitField;
        private readonly ICalculatedField<string> _netProfitTextField;
        private readonly IPositionContext _positionContext;
        /// <summary>
        /// Built from the same context inside the constructor, so this view model owns it and
        /// disposes it in Dispose.
        /// </summary>
        private readonly IPositionContextCalculatedValues _positionContextCalculatedValues;
        private readonly ICalculatedField<decimal?> _stopLossDistanceField;
        private readonly ICalculatedField<decimal?> _takeProfitDistanceField;

        public PositionContextViewModel(
            IPositionContext positionContext,
            IFactory<IPositionContext, IPositionContextCalculatedValues> calculatedValuesFactory,
            IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
            IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource,
            IMoneyFormatter moneyFormatter) {
            _positionContext = positionContext;
            _positionContextCalculatedValues = calculatedValuesFactory.Create(positionContext);
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
            _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
            _moneyFormatter = moneyFormatter;

            // Each calculated field is given this instance, the property name it backs and a
            // delegate that computes its value; the value is read back through .Value and
            // recomputed when Refresh is called.
            _netProfitTextField = CalculatedFields.CreateCalculatedField(this, nameof(NetProfitText), CalculateNetProfitText);
            _netProfitField = CalculatedFields.CreateCalculatedField(this, nameof(NetProfit), () => Position.Profits.NetProfit);
            _marginField = CalculatedFields.CreateCalculatedField(this, nameof(MarginText), CalculateMarginText);
            _stopLossDistanceField = CalculatedFields.CreateCalculatedField(this, nameof(StopLossDistance),
                () => _positionContextCalculatedValues.StopLossDistance);
            _takeProfitDistanceField = CalculatedFields.CreateCalculatedField(this, nameof(TakeProfitDistance),
                () => _positionContextCalculatedValues.TakeProfitDistance);
            _mainHasErrorsField = MobileThreadSafeFields.CreateMutable<bool>(this, RefreshHasErrors);
            _isProtectionHasErrorsField = MobileThreadSafeFields.CreateMutable<bool>(this, RefreshHasErrors);
            // HasErrors is true when either flag is true. The extra delegate raises
            // HasErrorsChanged, and the null-conditional call tolerates having no subscribers.
            _hasErrorsField = CalculatedFields.CreateCalculatedField(this, nameof(HasErrors),
                () => MainHasErrors || IsProtectionHasErrors, 
                () => HasErrorsChanged?.Invoke());
            // Both prices are converted to Quote using the symbol of the position current at
            // calculation time.
            _entryPriceField = CalculatedFields.CreateCalculatedField(this, nameof(EntryPrice),
                () => Position.EntryPrice.ToQuote(_positionContext.Value.Symbol));
            _estimatedClosePriceField = CalculatedFields.CreateCalculatedField(this, nameof(EstimatedClosePrice),
                () => Position.EstimatedClosePrice.ToQuote(_positionContext.Value.Symbol));

            // Subscriptions are made only after all fields exist, because a handler fired earlier
            // would call Refresh on a null field. Every subscription here has a matching removal
            // in Dispose.
            _positionContext.PositionRecalculated += OnPositionRecalculated;
            _positionContext.PositionUpdated += OnPositionUpdated;
            _positionContextCalculatedValues.Recalculated += OnPositionContextCalculatedValuesRecalculated;
            _depositAssetDigitsEagerValueSource.Invalidated += RefreshDepositAssetDependentFields;
            _depositAssetNameEagerValueSource.Invalidated += RefreshDepositAssetDependentFields;

            // Direction and Size are copied once. No handler writes them again, so after
            // construction they hold whatever the UI sets rather than following position updates.
            Direction = _positionContext.Value.TradeSide;
            Size = _positionContext.Value.Size;
        }

        /// <summary>
        /// Reads the context's current position on every access, so the calculation delegates
        /// always see the latest value.
        /// </summary>
        private IPosition Position => _positionContext.Value;

        /// <summary>
        /// Returns null while HasErrors is true. Otherwise it combines the editable Size,
        /// Direction, StopLoss and TakeProfit with the symbol name and comment read from the live
        /// position.
        /// </summary>
        public IPositionForDeepLink? GetPosition() {
            if (!HasErrors) {
                return new PositionForDeepLink(Size, Direction, Position.SymbolName,
                    StopLoss, TakeProfit, Position.Comment)!;
            } else {
                return null;
            }
        }

        public string NetProfitText => _netProfitTextField.Value;

        public decimal? NetProfit => _netProfitField.Value;

        public string MarginText => _marginField.Value;
        public decimal? StopLossDistance => _stopLossDistanceField.Value;

        public decimal? TakeProfitDistance => _takeProfitDistanceField.Value;
        public Quote EntryPrice => _entryPriceField.Value;
        public Quote? EstimatedClosePrice => _estimatedClosePriceField.Value;

        /// <summary>
        /// Direction and Size are plain auto-properties with no change notification.
        /// </summary>
        public TradeSide Direction { get; set; }

        public Size Size { get; set; }

        public bool MainHasErrors {
            get => _mainHasErrorsField.Get();
            set => _mainHasErrorsField.Set(value, nameof(MainHasErrors));
        }

        public bool HasErrors => _hasErrorsField.Value;

        /// <summary>
        /// StopLoss and TakeProfit start as null and are read only by GetPosition.
        /// </summary>
        public decimal? StopLoss { get; set; }
        public decimal? TakeProfit { get; set; }

        public bool IsProtectionHasErrors {
            get => _isProtectionHasErrorsField.Get();
            set => _isProtectionHasErrorsField.Set(value, nameof(IsProtectionHasErrors));
        }

        public event Action? HasErrorsChanged;

        /// <summary>
        /// Shared change callback of both error flags.
        /// </summary>
        private void RefreshHasErrors() {
            _hasErrorsField.Refresh();
        }

        /// <summary>
        /// Margin text and net profit text both depend on the deposit asset name and digits, so a
        /// change to either source refreshes both fields.
        /// </summary>
        private void RefreshDepositAssetDependentFields() {
            _marginField.Refresh();
            _netProfitTextField.Refresh();
        }

        private string CalculateMarginText() {
            return string.Format(MobileStrings.UsedMarginColon_0_, _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(Position.UsedMargin,
                _depositAssetNameEagerValueSource.Value, _depositAssetDigitsEagerValueSource.Value));
        }

        /// <summary>
        /// A missing net profit is shown as "-", while the NetProfit field itself stays null. A
        /// value is formatted with the deposit asset name and digits.
        /// </summary>
        private string CalculateNetProfitText() {
            decimal? netProfit = Position.Profits.NetProfit;
            if (netProfit is null) {
                return "-";
            } else {
                return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(netProfit.Value,
                    _depositAssetNameEagerValueSource.Value, _depositAssetDigitsEagerValueSource.Value);
            }
        }

        /// <summary>
        /// The distances come from the calculated-values object, so they only need refreshing when
        /// it recalculates or when the position itself is updated.
        /// </summary>
        private void OnPositionContextCalculatedValuesRecalculated() {
            _stopLossDistanceField.Refresh();
            _takeProfitDistanceField.Refresh();
        }

        /// <summary>
        /// A full position update changes margin and entry price as well. It then reuses both
        /// narrower handlers, so every position-derived field is refreshed.
        /// </summary>
        private void OnPositionUpdated() {
            _marginField.Refresh();
            _entryPriceField.Refresh();
            OnPositionContextCalculatedValuesRecalculated();
            OnPositionRecalculated();
        }

        /// <summary>
        /// A recalculation affects only price-driven values: the estimated close price and both
        /// forms of net profit.
        /// </summary>
        private void OnPositionRecalculated() {
            _estimatedClosePriceField.Refresh();
            _netProfitTextField.Refresh();
            _netProfitField.Refresh();
        }

        /// <summary>
        /// Removes the handlers added in the constructor. It then disposes the owned calculated
        /// values and both error flags. The injected context and deposit asset sources are left
        /// undisposed because they are shared.
        /// </summary>
        public void Dispose() {
            _positionContext.PositionRecalculated -= OnPositionRecalculated;
            _positionContext.PositionUpdated -= OnPositionUpdated;
            _depositAssetDigitsEagerValueSource.Invalidated -= RefreshDepositAssetDependentFields;
            _depositAssetNameEagerValueSource.Invalidated -= RefreshDepositAssetDependentFields;
            _positionContextCalculatedValues.Recalculated -= OnPositionContextCalculatedValuesRecalculated;
            
            _depositAssetDigitsEagerValueSource.Invalidated -= RefreshDepositAssetDependentFields;
            _depositAssetNameEagerValueSource.Invalidated -= RefreshDepositAssetDependentFields;
            _positionContextCalculatedValues.Dispose();
            _isProtectionHasErrorsField.Dispose();
            _mainHasErrorsField.Dispose();
        }

        /// <summary>
        /// Immutable snapshot returned by GetPosition.
        /// </summary>
        private record PositionForDeepLink(Size Size, TradeSide TradeSide, string SymbolName, decimal? StopLoss,
            decimal? TakeProfit, string Comment) : IPositionForDeepLink;
    }
}
