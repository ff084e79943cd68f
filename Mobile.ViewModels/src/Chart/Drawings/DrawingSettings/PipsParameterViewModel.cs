/*
 * Shows a price-valued drawing setting converted to pips and writes user edits back as a price.
 * The getValue delegate supplies the price. CalculateValue converts it with the symbol's pip size
 * and truncates toward zero to the symbol's point digits. The value field is created only once a
 * symbol is known, so until then Value reads 0 and writes are dropped. Edits reach OnValueChanged,
 * which converts pips back to a price and calls setValue. Point updates and symbol changes
 * recompute the shown value.
 */
using System;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Drawings;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade.Calculations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public sealed class PipsParameterViewModel : ViewModel, INamedParameterViewModel
    {
        public PipsParameterViewModel(IMainThreadDrawing drawing,
                                      Func<decimal> getValue,
                                      Action<decimal?> setValue,
                                      string title,
                                      IFullScreenChartSymbolProvider fullScreenChartSymbolProvider,
                                      IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                      IPipsCalculationService pipsCalculationService)
        {
            ThreadAssert.IsMain();
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            _pipsCalculationService = pipsCalculationService;

            _drawing = drawing;
            _getValue = getValue;
            _setValue = setValue;
            _fullScreenChartSymbolProvider = fullScreenChartSymbolProvider;

            Name = title;
            // The range is symmetric around zero, since a pip distance may be negative.
            MinValue = -100000000;
            MaxValue = 100000000;

            _drawing.PointsUpdatedFromUiThread += OnPointsUpdated;
            _drawing.PointsUpdatedFromMainThread += OnPointsUpdated;
            _fullScreenChartSymbolProvider.Changed += OnSymbolChanged;
            SetValues();
        }

        public decimal Value
        {
            // The null checks cover the time before any symbol has been seen, when the field does
            // not exist yet.
            get { return _value?.Get() ?? 0; }
            set { _value?.Set(value); }
        }

        public decimal MinValue { get; }

        public decimal MaxValue { get; }

        public int? MaxDigitsAfterDot
        {
            get { return _maxDigitsAfterDot; }
            private set { SetProperty(ref _maxDigitsAfterDot, value); }
        }

        public string Name { get; }

        private void OnSymbolChanged()
        {
            SetValues();
        }

        /// <summary>
        /// Both the UI-thread and the main-thread point events land here and recompute from the
        /// drawing.
        /// </summary>
        private void OnPointsUpdated(IMainThreadDrawing _)
        {
            Value = CalculateValue();
        }

        /// <summary>
        /// Without a symbol there is no pip size or digit count, so nothing changes and the field
        /// stays uncreated.
        /// </summary>
        private void SetValues()
        {
            var symbol = _fullScreenChartSymbolProvider.Symbol;

            if (symbol is null)
            {
                return;
            }

            var digitsInfo = symbol.NotNull().DigitsInfo;

            // Point digits act both as the input limit and as the rounding precision in
            // CalculateValue. They are set before CalculateValue runs, so the fallback of 2 is not
            // used on this path.
            MaxDigitsAfterDot = digitsInfo.PointDigits;
            _pipSize = digitsInfo.PipSize;

            var value = CalculateValue();
            if (_value is null)
            {
                // The first symbol creates the field with the computed pips as its initial value;
                // later symbols assign through Value.
                _value = MobileThreadSafeFields.CreateMutable(this, value, OnValueChanged);
            }
            else
            {
                Value = value;
            }
        }

        private decimal CalculateValue()
        {
            var valueInPips = _pipsCalculationService.CalculatePipsFromPrice(_getValue(), _pipSize);
            // Truncates toward zero: with 1 digit, 12.37 pips becomes 12.3 and -12.37 becomes
            // -12.3. With no digit count yet, 2 is used.
            return Math.Round(valueInPips, MaxDigitsAfterDot ?? 2, MidpointRounding.ToZero);
        }

        private void OnValueChanged(decimal latestValue)
        {
            // Converts with the same pip size used for display, so a pips value maps back to the
            // price the drawing expects.
            var valueInPrice = _pipsCalculationService.CalculatePriceFromPips(latestValue, _pipSize);
            _setValue(valueInPrice);
        }

        public void Dispose()
        {
            _drawing.PointsUpdatedFromUiThread -= OnPointsUpdated;
            _drawing.PointsUpdatedFromMainThread -= OnPointsUpdated;
            _fullScreenChartSymbolProvider.Changed -= OnSymbolChanged;
            _privateCancellationToken.Cancel();
            _value?.Dispose();
        }

        private readonly IMainThreadDrawing _drawing;
        private readonly IFullScreenChartSymbolProvider _fullScreenChartSymbolProvider;
        private readonly Func<decimal> _getValue;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly Action<decimal?> _setValue;
        private int? _maxDigitsAfterDot;
        private decimal _pipSize;
        private IMobileThreadSafeField<decimal> _value;
    }
}
