/*
 * Keeps the current strategy provider and relays that provider's Updated event as
 * StrategyProviderUpdated. Each time the filtered repository reports ready, it looks the provider
 * up again by the id captured at construction. On success it swaps in the returned instance, moves
 * the Updated subscription to it, and raises StrategyProviderChanged. The instance owns a
 * cancellation source that stops a pending lookup when Dispose runs; Dispose also detaches both
 * handlers.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Equality;
using Mobile.Domain.Extensions;
using System;
using System.Threading;
using Core.Tools.Extensions;


namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context
{
    public class StrategyProviderContext : IStrategyProviderContext, IDisposable
    {
        private readonly IFilteredStrategyProviderRepository _filteredStrategyProviderRepository;
        private readonly CancellationToken _instanceCancellationToken;
        private readonly CancellationTokenSource _instanceCancellationTokenSource;
        /// <summary>
        /// The id is captured once, so every later lookup uses the first provider's id, even after
        /// a swap.
        /// </summary>
        private readonly long _strategyProviderId;
        private IStrategyProvider _strategyProvider;


        public StrategyProviderContext(IStrategyProvider strategyProvider, IFilteredStrategyProviderRepository filteredStrategyProviderRepository)
        {
            _strategyProvider = strategyProvider;
            _strategyProviderId = strategyProvider.Id;
            _filteredStrategyProviderRepository = filteredStrategyProviderRepository;

            _instanceCancellationTokenSource = new CancellationTokenSource();
            _instanceCancellationToken = _instanceCancellationTokenSource.Token;

            _strategyProvider.Updated += RaiseStrategyProviderUpdated;
            _filteredStrategyProviderRepository.IsReadyChanged += OnFilteredStrategyProviderRepositoryIsReadyChanged;
        }


        #region IStrategyProviderContext Members

        public IStrategyProvider StrategyProvider
        {
            get { return _strategyProvider; }

            // The subscription moves from the old instance to the new one, so updates are heard
            // only from the current provider. The same reference is ignored, so
            // StrategyProviderChanged is not raised.
            private set
            {
                if (ReferenceEquals(_strategyProvider, value)) return;

                _strategyProvider.Updated -= RaiseStrategyProviderUpdated;
                _strategyProvider = value;
                _strategyProvider.Updated += RaiseStrategyProviderUpdated;
                StrategyProviderChanged.Raise();
            }
        }


        public event Action StrategyProviderChanged;
        public event Action StrategyProviderUpdated;

        #endregion

        private void RaiseStrategyProviderUpdated()
        {
            StrategyProviderUpdated.Raise();
        }


        private async void OnFilteredStrategyProviderRepositoryIsReadyChanged()
        {
            // Ready-state changes toward not-ready are ignored; only the move to ready triggers a
            // lookup.
            if (_filteredStrategyProviderRepository.IsNotReady())
                return;

            var result = await _filteredStrategyProviderRepository.GetStrategyProviderOrNullAsync(_strategyProviderId, _instanceCancellationToken).HandleCancellation();

            // Dispose can run while the lookup is awaited, so the token is checked before any
            // state is touched.
            if (_instanceCancellationToken.IsCancellationRequested || result == null) return;

            // A failed lookup, or one with no value, keeps the current provider. A fresh provider
            // takes over the invite link parameters, so copying still sends them.
            if (result.IsSuccess && result.Value != null)
            {
                result.Value.InviteLinkParameters = _strategyProvider.InviteLinkParameters;
                StrategyProvider = result.Value;
            }
        }
        public void Dispose()
        {
            _filteredStrategyProviderRepository.IsReadyChanged -= OnFilteredStrategyProviderRepositoryIsReadyChanged;
            _strategyProvider.Updated -= RaiseStrategyProviderUpdated;
            // Cancelling here ends a lookup that is still pending in the ready handler.
            _instanceCancellationTokenSource.CancelAndDispose();
        }
    }
}
