/*
 * Price of a protection that can be overridden by a dirty value. The calculated value is the dirty
 * value when one is set, and otherwise the protection's ProtectionPrice converted to double. Every
 * protection update discards the dirty value.
 */
using Core.Container.Attributes;
using Mobile.Domain.Protection;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    [Export(InstanceKind.SingleInstancePerDependency, "Chart", typeof (IProtectionPriceValueSource))]
    public class ProtectionPriceValueSource : ValueSourcePerDependency<double?>, IProtectionPriceValueSource
    {
        public ProtectionPriceValueSource(IProtection protection)
        {
            _protection = protection;
            _protection.Updated += OnProtectionUpdated;
        }

        public void SetDirtyValue(double? dirtyValue)
        {
            // Passing null removes the override and restores the protection's own price.
            _dirtyValue = dirtyValue;
            Invalidate();
        }

        private void OnProtectionUpdated()
        {
            // Example: with a dirty value of 1.25, an update that sets the protection price to
            // 1.30 makes the value 1.30.
            _dirtyValue = null;
            Invalidate();
        }

        protected override double? CalculateValue()
        {
            return _dirtyValue ?? (double?)_protection.ProtectionPrice;
        }

        public override void Dispose()
        {
            _protection.Updated -= OnProtectionUpdated;
            base.Dispose();
        }

        private readonly IProtection _protection;
        private double? _dirtyValue;
    }
}
