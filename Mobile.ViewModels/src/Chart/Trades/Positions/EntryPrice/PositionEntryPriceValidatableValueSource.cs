/*
 * Exposes a position's entry price as a read-only validatable value source bound to the main
 * thread. Each position update invalidates it, and the next read converts EntryPrice to double.
 * IsValidValue is fixed at true.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
    [Export(InstanceKind.SingleInstancePerDependency, "Chart", typeof (IPositionEntryPriceValidatableValueSource))]
    public class PositionEntryPriceValidatableValueSource : ValueSourcePerDependency<double?>,
        IPositionEntryPriceValidatableValueSource
    {
        public PositionEntryPriceValidatableValueSource(IPosition position) : base(ThreadKind.Main)
        {
            _position = position;
            _position.Updated += OnPositionUpdated;
        }

        public bool IsValidValue { get; } = true;

        public void SetDirtyValue(double? dirtyValue)
        {
            // The entry price cannot be edited through this source, so every call throws.
            throw new NotSupportedException();
        }

        public event Action IsValidValueChanged;

        private void OnPositionUpdated(IPosition position)
        {
            Invalidate();
        }

        protected override double? CalculateValue()
        {
            // The explicit conversion always yields a value, so the result is never null even
            // though the type allows it.
            return (double) _position.EntryPrice;
        }

        public override void Dispose()
        {
            _position.Updated -= OnPositionUpdated;
            base.Dispose();
        }

        private readonly IPosition _position;
    }
}
