/*
 * Adds trailing, guaranteed and trigger-method settings to the enable and pips state kept in
 * ProtectionContextBase. Each setting raises its own event, and only when its value really
 * changes. CreateProtection turns the state into a RelativeStopLoss, passing the absolute pips:
 * -15 pips becomes a distance of 15. A disabled context, or one without pips, yields null before
 * TryCreate is ever called.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Protection;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Protection;

namespace Mobile.Domain.Context
{
    /// <summary>
    /// A stop loss being edited. Its pips are negative (a loss); the protection sent carries the distance.
    /// </summary>
    public sealed class StopLossContext : ProtectionContextBase, IStopLossContext
    {
        private bool _isTrailing;
        private bool _isGuaranteed;
        /// <summary>
        /// Holds the enum's default value until it is first set.
        /// </summary>
        private OrderTriggerMethod _triggerMethod;

        public StopLossContext(IPriceCalculationService priceCalculationService)
            : base(priceCalculationService)
        {
        }

        public event Action IsTrailingChanged;

        public event Action IsGuaranteedChanged;

        public event Action TriggerMethodChanged;

        /// <summary>
        /// Like the other two settings, an equal assignment returns early, so listeners see an
        /// event only when the flag actually flips.
        /// </summary>
        public bool IsTrailing
        {
            get => _isTrailing;
            set { if (_isTrailing == value) return; _isTrailing = value; IsTrailingChanged.Raise(); }
        }

        public bool IsGuaranteed
        {
            get => _isGuaranteed;
            set { if (_isGuaranteed == value) return; _isGuaranteed = value; IsGuaranteedChanged.Raise(); }
        }

        public OrderTriggerMethod TriggerMethod
        {
            get => _triggerMethod;
            set { if (_triggerMethod == value) return; _triggerMethod = value; TriggerMethodChanged.Raise(); }
        }

        /// <summary>
        /// Disabled gives null.
        /// </summary>
        public RelativeStopLoss CreateProtection() =>
            IsEnabled && PipsValue.HasValue ? RelativeStopLoss.TryCreate(Math.Abs(PipsValue.Value), TriggerMethod, IsTrailing, IsGuaranteed) : null;
    }
}
