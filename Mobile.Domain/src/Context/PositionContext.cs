/*
 * Holds the current position and re-raises its Updated and Recalculated events as PositionUpdated
 * and PositionRecalculated. It keeps exactly one subscription, always on whichever position is
 * current, so listeners never need to resubscribe when the position is replaced.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Context
{
    public sealed class PositionContext : IPositionContext
    {
        private IPosition _value;

        public PositionContext(IPosition position)
        {
            _value = position;
            Subscribe(_value);
        }

        public event Action ValueChanged;

        public event Action PositionUpdated;

        public event Action PositionRecalculated;

        public IPosition Value
        {
            get => _value;
            set
            {
                // Compares references, not equality: assigning the same instance does nothing,
                // which avoids a double subscription and a spurious ValueChanged.
                if (ReferenceEquals(_value, value))
                    return;

                // Old handlers come off before the switch, so events from a replaced position stop
                // reaching listeners.
                Unsubscribe(_value);
                _value = value;
                Subscribe(_value);
                ValueChanged.Raise();
            }
        }

        public void Dispose()
        {
            Unsubscribe(_value);
        }

        private void Subscribe(IPosition position)
        {
            // A null position is allowed; it simply gets no handlers.
            if (position == null)
                return;

            position.Updated += OnUpdated;
            position.Recalculated += OnRecalculated;
        }

        private void Unsubscribe(IPosition position)
        {
            if (position == null)
                return;

            position.Updated -= OnUpdated;
            position.Recalculated -= OnRecalculated;
        }

        private void OnUpdated(IPosition position) => PositionUpdated.Raise();

        private void OnRecalculated(IPosition position) => PositionRecalculated.Raise();
    }
}
