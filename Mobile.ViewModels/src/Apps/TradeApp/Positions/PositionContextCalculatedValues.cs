/*
 * Exposes a position's stop-loss and take-profit distances and raises Recalculated when either of
 * them changes. Each time the position context reports an update, the factory builds two new value
 * sources for the current position, and these replace the previous pair. UpdateValueSource moves
 * the Invalidated subscription from the old source to the new one and disposes the old source, so
 * at most one live source per distance is held. Dispose releases both sources and stops listening
 * to the position context.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Positions;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    [Export(typeof(IPositionContextCalculatedValues))]
    public sealed class PositionContextCalculatedValues : IPositionContextCalculatedValues
    {
        /// <summary>
        /// The position context stays subscribed from construction until Dispose.
        /// </summary>
        private readonly IPositionContext _positionContext;
        private readonly IPositionValuesFactory _positionValuesFactory;
        /// <summary>
        /// Replaced on every position update and only changed through UpdateValueSource, which
        /// keeps the event wiring and disposal correct.
        /// </summary>
        private Domain.ValueSources.IValueSourcePerDependency<decimal?>? _stopLossDistanceValue;
        private Domain.ValueSources.IValueSourcePerDependency<decimal?>? _takeProfitDistanceValue;

        public PositionContextCalculatedValues(
            IPositionContext positionContext,
            IPositionValuesFactory positionValuesFactory)
        {
            _positionContext = positionContext;
            _positionValuesFactory = positionValuesFactory;

            // Subscribes before the first manual call, so an update that arrives after
            // construction rebuilds both sources.
            _positionContext.PositionUpdated += OnPositionUpdated;

            // Builds both sources immediately, so the distance properties have a source to read as
            // soon as the constructor returns.
            OnPositionUpdated();
        }

        /// <summary>
        /// The null-forgiving read relies on the constructor having filled the field, so it is
        /// valid only between construction and Dispose.
        /// </summary>
        public decimal? StopLossDistance => _stopLossDistanceValue!.Value;
        public decimal? TakeProfitDistance => _takeProfitDistanceValue!.Value;

        public event Action Recalculated;

        /// <summary>
        /// Swaps the source held in the given field: it unhooks and disposes the old source and
        /// hooks Invalidated on the new one. Passing null only releases the current source.
        /// </summary>
        private void UpdateValueSource(ref Domain.ValueSources.IValueSourcePerDependency<decimal?>? valueSource,
            Domain.ValueSources.IValueSourcePerDependency<decimal?>? newValueSource)
        {
            // A reference-equal replacement is ignored; otherwise the source being kept would be
            // disposed and subscribed twice.
            if (valueSource == newValueSource)
            {
                return;
            }

            if (valueSource != null)
            {
                valueSource.Invalidated -= OnValueChanged;
                valueSource.Dispose();
            }

            valueSource = newValueSource;
            if (valueSource != null)
            {
                valueSource.Invalidated += OnValueChanged;
            }
        }

        /// <summary>
        /// Both distance sources share this handler, so a change in either one raises the single
        /// Recalculated event.
        /// </summary>
        private void OnValueChanged()
        {
            Recalculated.Raise();
        }

        private void OnPositionUpdated()
        {
            UpdateValueSource(ref _stopLossDistanceValue, _positionValuesFactory.CreateStopLossDistanceValue(_positionContext.Value));
            UpdateValueSource(ref _takeProfitDistanceValue, _positionValuesFactory.CreateTakeProfitDistanceValue(_positionContext.Value));
        }

        /// <summary>
        /// Releases both sources before unhooking the position event.
        /// </summary>
        public void Dispose()
        {
            UpdateValueSource(ref _stopLossDistanceValue, null);
            UpdateValueSource(ref _takeProfitDistanceValue, null);
            _positionContext.PositionUpdated -= OnPositionUpdated;
        }
    }
}
