/*
 * Decides whether removing the entered amount needs the equity stop loss turned off, by comparing
 * current equity minus the amount with the follower's threshold. It owns an equity value source
 * made for the current follower and rebuilds it whenever the follower is updated or replaced.
 * Changes to the amount, the equity or the follower all call Invalidate.
 */
using System;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Repositories;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds
{
    /// <summary>
    /// True when removing the entered amount would take the follower's equity down to its equity
    /// stop loss or below; false for a follower without an equity stop loss; null while the
    /// follower or its equity is unknown.
    /// </summary>
    public sealed class EquityStopLossDeactivationRequiredValueSource : ValueSource<bool?>, IEquityStopLossDeactivationRequiredValueSource, IDisposable
    {
        private readonly IValueSource<decimal> _amountValueSource;
        private readonly IFollowerFormattedEquityValueSourceFactory _equityValueSourceFactory;
        private readonly IRepositoryItemProvider<IFollower> _followerProvider;
        /// <summary>
        /// Null while no follower is available; otherwise created for the current follower and
        /// owned here.
        /// </summary>
        private IFollowerFormattedEquityValueSource _equityValueSource;

        public EquityStopLossDeactivationRequiredValueSource(IRepositoryItemProvider<IFollower> followerProvider,
            IValueSource<decimal> amountValueSource,
            IFollowerFormattedEquityValueSourceFactory equityValueSourceFactory)
        {
            _followerProvider = followerProvider;
            _amountValueSource = amountValueSource;
            _equityValueSourceFactory = equityValueSourceFactory;

            // Created before the handlers are attached. If no follower exists yet, the source is
            // created on the first ItemUpdatedOrReplaced.
            CreateEquityValueSource();
            _followerProvider.ItemUpdatedOrReplaced += OnFollowerChanged;
            _amountValueSource.Invalidated += Invalidate;
        }

        protected override bool? CalculateValue()
        {
            IFollower follower = _followerProvider.Item;
            if (follower == null)
                return null;

            decimal? threshold = follower.EquityStopLossThreshold;
            if (threshold == null)
                return false;

            // The conditional access covers the case of no equity source, giving null rather than
            // false.
            decimal? equity = _equityValueSource?.RawValueSource.Value;
            if (equity == null)
                return null;

            // Example: equity 1000, amount 300 and threshold 700 give 700 <= 700, so true; an
            // amount of 299 leaves 701, so false.
            return equity.Value - _amountValueSource.Value <= threshold.Value;
        }

        private void CreateEquityValueSource()
        {
            IFollower follower = _followerProvider.Item;
            if (follower == null)
                return;

            _equityValueSource = _equityValueSourceFactory.Create(follower);
            _equityValueSource.RawValueSource.Invalidated += Invalidate;
        }

        private void DisposeEquityValueSource()
        {
            if (_equityValueSource == null)
                return;

            // Unhooked before disposal so the old source's invalidations no longer reach this
            // object.
            _equityValueSource.RawValueSource.Invalidated -= Invalidate;
            _equityValueSource.Dispose();
            _equityValueSource = null;
        }

        private void OnFollowerChanged()
        {
            // Dropped and rebuilt because the replaced item may be a different follower, whose
            // equity needs its own source; Invalidate runs only after the new source is wired up.
            DisposeEquityValueSource();
            CreateEquityValueSource();
            Invalidate();
        }

        public void Dispose()
        {
            _followerProvider.ItemUpdatedOrReplaced -= OnFollowerChanged;
            _amountValueSource.Invalidated -= Invalidate;
            DisposeEquityValueSource();
        }
    }
}
