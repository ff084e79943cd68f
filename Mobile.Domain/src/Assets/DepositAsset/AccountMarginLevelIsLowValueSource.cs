/*
 * Reports whether the account's margin level is below 100, with a delay on recovery. A drop below
 * the threshold is seen on each calculated-info update, and the value turns true at once. A rise
 * back is only checked on the per-second clock tick, and the value stays true until the level has
 * stayed normal for a full 60 seconds of server time. _normalLevelStartTime holds the start of
 * that normal stretch, and it is cleared whenever the margin is low again.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.Domain.Time;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Assets.DepositAsset
{
    [Export(typeof(IAccountMarginLevelIsLowValueSource), InstanceKind.PerDependency)]
    [UsedImplicitly]
    public class AccountMarginLevelIsLowValueSource : ValueSourcePerDependency<bool>, IAccountMarginLevelIsLowValueSource
    {
        /// <summary>
        /// Margin level threshold; a level of exactly 100 counts as normal.
        /// </summary>
        private const int LowMarginLevel = 100;
        /// <summary>
        /// How long the margin must stay normal before the value falls back to false.
        /// </summary>
        private static readonly TimeSpan _minTimeForNormalLevel = 60.Seconds();
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly IActiveStateClockService _activeStateClockService;
        private readonly SecondPassedEventListener _secondPassedEventListener;
        private readonly ITimeService _timeService;
        /// <summary>
        /// Server time of the first tick that found the margin normal while Value was still true;
        /// null while the margin is low or no stretch has started.
        /// </summary>
        private DateTime? _normalLevelStartTime;

        public AccountMarginLevelIsLowValueSource(IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
            ITimeService timeService, IActiveStateClockService activeStateClockService)
            : base(ThreadKind.MainThread)
        {
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _timeService = timeService;
            _activeStateClockService = activeStateClockService;

            // One listener instance is kept so that Dispose can remove the same object it added.
            _secondPassedEventListener = new SecondPassedEventListener(OnSecondPassed);

            _accountCalculatedInfoProvider.Updated += OnCalculatedInfoUpdated;
            _activeStateClockService.SecondPassedEvent.AddListener(_secondPassedEventListener, true);
        }

        /// <summary>
        /// Only handles the low direction; a recovery seen here is ignored and left to the tick
        /// handler's 60-second rule.
        /// </summary>
        private void OnCalculatedInfoUpdated()
        {
            if (!CalculateIsMarginLow())
                return;

            // Any low reading restarts the recovery window. For example, the margin is normal from
            // T, dips to 95 at T+30s, and is normal again: the 60 seconds count again from the
            // next normal tick.
            _normalLevelStartTime = null;

            // Invalidates only when Value is still false, so repeated low updates cause no extra
            // recalculation.
            if (!Value)
                Invalidate();
        }

        protected override bool CalculateValue()
        {
            return CalculateIsMarginLow();
        }

        private bool CalculateIsMarginLow()
        {
            return _accountCalculatedInfoProvider.MarginLevel < LowMarginLevel;
        }

        /// <summary>
        /// Example: the margin is 80 (Value true) and rises to 120. The first tick after that
        /// stores the time T, and the tick at or after T+60s invalidates, so CalculateValue returns
        /// false.
        /// </summary>
        private void OnSecondPassed()
        {
            // Ticks do nothing while Value is false; turning true is handled by
            // OnCalculatedInfoUpdated.
            if (!Value)
                return;

            if (CalculateIsMarginLow())
                return;

            if (!_normalLevelStartTime.HasValue)
                _normalLevelStartTime = _timeService.ServerUtcNow;

            // Comparison uses server time, so the wait follows the server clock rather than the
            // number of ticks.
            if (_normalLevelStartTime + _minTimeForNormalLevel <= _timeService.ServerUtcNow)
                Invalidate();
        }

        /// <summary>
        /// Unsubscribes from both sources before base disposal, so no handler can run against a
        /// disposed value source.
        /// </summary>
        public override void Dispose()
        {
            _activeStateClockService.SecondPassedEvent.RemoveListener(_secondPassedEventListener);
            _accountCalculatedInfoProvider.Updated -= OnCalculatedInfoUpdated;
            base.Dispose();
        }
    }
}
