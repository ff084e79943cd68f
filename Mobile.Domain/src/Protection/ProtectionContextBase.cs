/*
 * Holds the on/off flag and the pips distance of a protection under edit, and raises a change
 * event for each. It converts between pips and price through the injected price calculation
 * service.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Protection
{
    /// <summary>
    /// A protection being edited: whether it is on and its distance in pips, which converts to and from a
    /// price for a given side and entry price.
    /// </summary>
    public abstract class ProtectionContextBase
    {
        private readonly IPriceCalculationService _priceCalculationService;
        private bool _isEnabled;
        private decimal? _pipsValue;

        protected ProtectionContextBase(IPriceCalculationService priceCalculationService)
        {
            _priceCalculationService = priceCalculationService;
        }

        public event Action IsEnabledChanged;

        public event Action PipsValueChanged;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                // Equal values return early, so the event fires only on a real change.
                if (_isEnabled == value)
                    return;

                _isEnabled = value;
                IsEnabledChanged.Raise();
            }
        }

        public decimal? PipsValue
        {
            get => _pipsValue;
            set
            {
                // Nullable comparison treats null as equal to null, so clearing twice raises once,
                // while going from 5 to null counts as a change.
                if (_pipsValue == value)
                    return;

                _pipsValue = value;
                PipsValueChanged.Raise();
            }
        }

        /// <summary>
        /// Uses the stored pips only. IsEnabled is not consulted, so a disabled context still
        /// yields a price.
        /// </summary>
        public decimal? GetPrice(TradeSide tradeSide, DigitsInfo digitsInfo, decimal? entryPrice)
        {
            return _priceCalculationService.CalculatePrice(PipsValue, tradeSide, digitsInfo, entryPrice);
        }

        public void SetPips(decimal? price, TradeSide tradeSide, DigitsInfo digitsInfo, decimal? entryPrice)
        {
            // Goes through the PipsValue setter, so PipsValueChanged fires only when the computed
            // pips differ from the stored value.
            PipsValue = _priceCalculationService.CalculatePips(price, tradeSide, digitsInfo, entryPrice);
        }
    }
}
