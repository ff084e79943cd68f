/*
 * Builds value sources for the lower and upper bounds of an equity stop loss. The minimum source
 * gets an account through a supplied async lookup, loads that account's rate to USD and scales the
 * USD minimum by it. It reruns whenever the supplied change event fires and drops results from
 * runs that were superseded. The maximum source mirrors the equity source of the current follower
 * and rebuilds it on every follower update or replacement. Every source must be disposed to detach
 * its handlers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Conversions;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Repositories;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    /// <summary>
    /// Bounds of an equity stop loss: at least 50 USD in the account's currency, and at most the
    /// follower's current equity (a stop loss at or above the equity would stop copying at once).
    /// </summary>
    public class EquityStopLossValueSourceFactory : IEquityStopLossValueSourceFactory
    {
        /// <summary>
        /// Multiplied by the account's rate, so a rate of 0.9 gives a minimum of 45.
        /// </summary>
        private const decimal MinEquityStopLossInUsd = 50.0m;

        private readonly IConversionRateService _conversionRateService;
        /// <summary>
        /// Each account lookup creates its own provider and disposes it when the lookup ends.
        /// </summary>
        private readonly IFactory<IFollower, IFollowerAccountProvider> _followerAccountProviderFactory;
        private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;

        public EquityStopLossValueSourceFactory(IConversionRateService conversionRateService,
            IFactory<IFollower, IFollowerAccountProvider> followerAccountProviderFactory,
            IFollowerEquityValueSourceFactory followerEquityValueSourceFactory)
        {
            _conversionRateService = conversionRateService;
            _followerAccountProviderFactory = followerAccountProviderFactory;
            _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
        }

        /// <summary>
        /// Looks the account up again on each recalculation for whatever follower the provider
        /// holds then, and recalculates on every ItemUpdatedOrReplaced.
        /// </summary>
        public IMinEquityStopLossValueSource CreateMinEquityStopLossValueSourceForFollower(IRepositoryItemProvider<IFollower> followerProvider)
        {
            return new MinEquityStopLossValueSource(_conversionRateService, async token =>
                {
                    // With no follower the account is null, which skips the rate and leaves the
                    // value null.
                    if (followerProvider.Item == null)
                        return null;
                    // The provider lives only for this lookup; using var disposes it after the
                    // await completes.
                    using var accountProvider = _followerAccountProviderFactory.Create(followerProvider.Item);
                    return await accountProvider.GetAsync(token);
                },
                handler => followerProvider.ItemUpdatedOrReplaced += handler,
                handler => followerProvider.ItemUpdatedOrReplaced -= handler);
        }

        public IMinEquityStopLossValueSource CreateMinEquityStopLossValueSourceForSelectedAccount(ISelectedAccountProvider selectedAccountProvider)
        {
            // SelectedAccount is read synchronously and wrapped in a completed task, and the token
            // goes unused; every SelectedAccountChanged triggers a recalculation.
            return new MinEquityStopLossValueSource(_conversionRateService, token => Task.FromResult(selectedAccountProvider.SelectedAccount),
                handler => selectedAccountProvider.SelectedAccountChanged += handler,
                handler => selectedAccountProvider.SelectedAccountChanged -= handler);
        }

        public IMaxEquityStopLossValueSource CreateMaxEquityStopLossValueSource(IRepositoryItemProvider<IFollower> followerProvider)
        {
            // Receives the provider itself rather than the current follower, so it can rebuild
            // when the follower is replaced.
            return new MaxEquityStopLossValueSource(followerProvider, _followerEquityValueSourceFactory);
        }

        /// <summary>Null until the account and its rate to USD are known; recalculated when the account may have changed.</summary>
        private sealed class MinEquityStopLossValueSource : AbstractValueSource<decimal?>, IMinEquityStopLossValueSource
        {
            private readonly IConversionRateService _conversionRateService;
            private readonly Func<IPublicCancellationToken, Task<ICIdTraderAccount>> _getAccountAsync;
            /// <summary>
            /// Kept for Dispose; subscribe is used only once, in the constructor, so it is not
            /// stored.
            /// </summary>
            private readonly Action<Action> _unsubscribe;
            /// <summary>
            /// Belongs to the latest run; each new run cancels the one before it.
            /// </summary>
            private CancellationTokenSource _calculation;
            private decimal? _value;

            public MinEquityStopLossValueSource(IConversionRateService conversionRateService,
                Func<IPublicCancellationToken, Task<ICIdTraderAccount>> getAccountAsync, Action<Action> subscribe, Action<Action> unsubscribe)
                : base(ThreadKind.Main)
            {
                _conversionRateService = conversionRateService;
                _getAccountAsync = getAccountAsync;
                _unsubscribe = unsubscribe;
                // Subscribes first, then runs once so a value is produced without waiting for the
                // first change event.
                subscribe(Recalculate);
                Recalculate();
            }

            public override decimal? Value => _value;

            /// <summary>
            /// Runs as async void from events, so callers cannot await it; only
            /// OperationCanceledException is caught here.
            /// </summary>
            private async void Recalculate()
            {
                _calculation?.Cancel();
                // The local copy lets the later check test this run's own source even after a
                // newer run replaces _calculation.
                var calculation = _calculation = new CancellationTokenSource();
                var token = new PublicCancellationToken(calculation.Token);
                try
                {
                    var account = await _getAccountAsync(token);
                    var rate = account == null
                        ? null
                        : await _conversionRateService.LoadConversionRateToUsdAsync(account.ToConversionRateDepositInfo(), token);
                    // A newer Recalculate cancelled this run while it awaited; returning stops an
                    // older result from overwriting a newer one.
                    if (calculation.IsCancellationRequested)
                        return;

                    // Lifted decimal multiplication: a null rate gives null, and a rate of 1.1
                    // gives 55.0.
                    _value = MinEquityStopLossInUsd * rate;
                    Invalidate();
                }
                catch (OperationCanceledException)
                {
                }
            }

            public void Dispose()
            {
                // The method group makes a new delegate, but delegates with the same target and
                // method are equal, so this removes the one that was added.
                _unsubscribe(Recalculate);
                // Cancels a run in flight so that it does not write _value after disposal.
                _calculation?.Cancel();
            }
        }

        /// <summary>The follower's current equity; null while the follower or its equity is unknown.</summary>
        private sealed class MaxEquityStopLossValueSource : ValueSource<decimal?>, IMaxEquityStopLossValueSource
        {
            private readonly IRepositoryItemProvider<IFollower> _followerProvider;
            private readonly IFollowerEquityValueSourceFactory _equityValueSourceFactory;
            /// <summary>
            /// Null while the provider holds no follower.
            /// </summary>
            private IFollowerEquityValueSource _equityValueSource;

            public MaxEquityStopLossValueSource(IRepositoryItemProvider<IFollower> followerProvider,
                IFollowerEquityValueSourceFactory equityValueSourceFactory)
            {
                _followerProvider = followerProvider;
                _equityValueSourceFactory = equityValueSourceFactory;
                // Builds the first equity source before subscribing, so the value is available
                // from the start.
                CreateEquityValueSource();
                _followerProvider.ItemUpdatedOrReplaced += OnFollowerChanged;
            }

            protected override decimal? CalculateValue()
            {
                // Null when there is no equity source; otherwise the equity source's own nullable
                // value.
                return _equityValueSource?.Value;
            }

            private void CreateEquityValueSource()
            {
                if (_followerProvider.Item == null)
                    return;

                _equityValueSource = _equityValueSourceFactory.Create(_followerProvider.Item);
                // Passes equity changes on as this source's invalidation.
                _equityValueSource.Invalidated += Invalidate;
            }

            private void DisposeEquityValueSource()
            {
                if (_equityValueSource == null)
                    return;

                // Unsubscribes before disposing so the old source can no longer invalidate this
                // one. Clearing the field keeps it null if the next follower is missing.
                _equityValueSource.Invalidated -= Invalidate;
                _equityValueSource.Dispose();
                _equityValueSource = null;
            }

            private void OnFollowerChanged()
            {
                // Runs on updates as well as replacements, so the equity source is rebuilt even
                // when the follower stays the same.
                DisposeEquityValueSource();
                CreateEquityValueSource();
                // Invalidates explicitly so observers read the value again through the new source.
                Invalidate();
            }

            public void Dispose()
            {
                // Unsubscribes first so a late change cannot create a new equity source after
                // disposal.
                _followerProvider.ItemUpdatedOrReplaced -= OnFollowerChanged;
                DisposeEquityValueSource();
            }
        }
    }
}
