/*
 * Keeps the chart frame period for one container. While the tutorial is available, the period is
 * fixed to a StandardTimeFramePeriod of TimeFrame.M1; otherwise it mirrors the period stored in
 * IChartJsonContext. The value is recalculated when tutorial availability is invalidated or when
 * the stored period changes, and it can also be assigned directly. Each real change updates the
 * field at once, then posts low-priority callbacks that raise UpdatedInUIThread on the UI
 * dispatcher and UpdatedInMainThread on the main dispatcher, so listeners read the new value from
 * ChartFramePeriod. Dispose detaches both subscriptions.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Tutorial;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart
{
    [Export("Chart", typeof(IChartFramePeriodContext), InstanceKind.InstancePerContainer)]
    public sealed class ChartFramePeriodContext : IChartFramePeriodContext
    {
        [NotNull]
        private readonly IChartJsonContext _chartJsonContext;

        [NotNull]
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        [NotNull]
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;

        [NotNull]
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        [NotNull]
        private ChartFramePeriod _chartFramePeriod;

        public ChartFramePeriodContext(
            [NotNull] IChartJsonContext chartJsonContext,
            [NotNull] IMainThreadDispatcher mainThreadDispatcher,
            [NotNull] IUIThreadDispatcher uiThreadDispatcher,
            [NotNull] ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
            _chartJsonContext = chartJsonContext;

            // The period is computed before the handlers are attached, so the field already holds
            // a value when any handler first compares against it.
            _chartFramePeriod = GetChartFramePeriodDependingOnTutorialState();

            _tutorialAvailabilityValueSource.Invalidated += OnTutorialAvailabilityValueSourceInvalidated;
            _chartJsonContext.PeriodChanged += OnPersistenceServicePeriodChanged;
        }

        public event Action UpdatedInMainThread;

        public event Action UpdatedInUIThread;

        public ChartFramePeriod ChartFramePeriod
        {
            get => _chartFramePeriod;
            set
            {
                // An equal assignment returns here, so nothing is dispatched and nothing is
                // written back to the JSON context.
                if (_chartFramePeriod == value)
                {
                    return;
                }

                _chartFramePeriod = value;
                // The field is already updated, but the two events go through separate
                // dispatchers, so a listener on one thread cannot assume the other event has fired
                // yet.
                _uiThreadDispatcher.ExecuteAsync(() => UpdatedInUIThread.Raise(), DispatcherPriority.Low, PublicCancellationToken.None);
                _mainThreadDispatcher.ExecuteAsync(
                    () =>
                    {
                        // Only a direct assignment writes the period back to the JSON context. The
                        // lambda uses the captured value, so each queued callback stores the value
                        // it was posted with, and UpdatedInMainThread fires only after that write.
                        _chartJsonContext.Period = value;
                        UpdatedInMainThread.Raise();
                    },
                    DispatcherPriority.Low,
                    PublicCancellationToken.None);
            }
        }

        [NotNull]
        private ChartFramePeriod GetChartFramePeriodDependingOnTutorialState()
        {
            if (!_tutorialAvailabilityValueSource.Value)
            {
                return _chartJsonContext.Period;
            }

            return new StandardTimeFramePeriod(Domain.TrendBars.TimeFrame.M1);
        }

        private void OnTutorialAvailabilityValueSourceInvalidated()
        {
            UpdateChartFramePeriod();
        }

        /// <summary>
        /// Both event handlers share this method; unlike the setter, it never writes the period
        /// back to the JSON context. Example: when the tutorial turns off while the field is M1 and
        /// the stored period differs, the field takes the stored period and both events fire; if
        /// the stored period equals the current field value, nothing happens.
        /// </summary>
        private void UpdateChartFramePeriod()
        {
            ChartFramePeriod previousValue = _chartFramePeriod;

            ChartFramePeriod newValue = GetChartFramePeriodDependingOnTutorialState();

            if (previousValue == newValue)
            {
                return;
            }

            _chartFramePeriod = newValue;

            _uiThreadDispatcher.ExecuteAsync(
                () =>
                {
                    UpdatedInUIThread.Raise();
                },
                DispatcherPriority.Low,
                PublicCancellationToken.None);

            _mainThreadDispatcher.ExecuteAsync(
                () =>
                {
                    UpdatedInMainThread.Raise();
                },
                DispatcherPriority.Low,
                PublicCancellationToken.None);
        }

        private void OnPersistenceServicePeriodChanged()
        {
            // While the tutorial is available, the forced M1 period wins, so stored-period changes
            // are ignored here; they are picked up on the next availability invalidation.
            if (_tutorialAvailabilityValueSource.Value)
            {
                return;
            }

            UpdateChartFramePeriod();
        }

        public void Dispose()
        {
            _tutorialAvailabilityValueSource.Invalidated -= OnTutorialAvailabilityValueSourceInvalidated;
            _chartJsonContext.PeriodChanged -= OnPersistenceServicePeriodChanged;
        }
    }
}
