/*
 * Exchanger that delegates its behaviour to a replaceable state object, so callers can hold it
 * before a real exchanger exists. Events from the context facade drive the transitions: each
 * handler asks the current state for its successor and assigns it through State. That assignment
 * deactivates the old state, activates the new one and raises ChangedEvent. The constructor
 * creates the context, sets the initial state, subscribes and then requests an exchanger at once.
 * Dispose unsubscribes, disposes the context and moves to the state that HandleDispose returns.
 */
using System;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Symbols.Exchangers.States;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.Domain.Symbols.Exchangers
{
    public sealed class DeferExchanger : MemoryTrackingObject, IDeferExchanger
    {
        private readonly Event<IDeferExchangerChangedListener> _changedEvent = new Event<IDeferExchangerChangedListener>();
        private readonly IDeferExchangerContextFacade _contextFacade;
        /// <summary>
        /// Null only until the constructor assigns the initial state; reading State before then
        /// throws.
        /// </summary>
        private IDeferExchangerState _state;

        public DeferExchanger(Func<IDeferExchangerContextFacade> contextFactory)
        {
            // The factory is called once here, so this instance owns the context and disposes it.
            _contextFacade = contextFactory();
            State = _contextFacade.CreateInitialState();
            _contextFacade.Changed += RaiseChanged;
            _contextFacade.ReadyToRequestExchanger += RequestExchanger;
            _contextFacade.ExchangerReceived += OnExchangerReceived;
            _contextFacade.FailedToReceiveExchanger += OnFailedToReceiveExchanger;
            _contextFacade.Disconnected += OnDisconnected;
            RequestExchanger();
        }

        private IDeferExchangerState State
        {
            get => _state ?? throw new InvalidOperationException($"Uninitialized property: {nameof(State)}");
            set
            {
                // Assigning the current state again does nothing: no Deactivate, no Activate and
                // no Changed event.
                if (ReferenceEquals(_state, value))
                {
                    return;
                }

                // The old state is deactivated before the new one is activated; on the first
                // assignment there is no old state to deactivate.
                _state?.Deactivate();
                _state = value;
                _state.Activate();
                RaiseChanged();
            }
        }

        /// <inheritdoc />
        public bool CanExchange => State.CanExchange;

        /// <inheritdoc />
        public bool IsFaulted => State.IsFaulted;

        /// <inheritdoc />
        public decimal Exchange(decimal value)
        {
            return State.Exchange(value);
        }

        public IPromise<GetRelatedSymbolsPromiseResult> GetRelatedSymbols()
        {
            return _contextFacade.GetRelatedSymbolsAsync();
        }

        /// <inheritdoc />
        public string GetTroubleshootingState()
        {
            return $"CanExchange: {CanExchange}, State: {State.GetType().Name}";
        }

        /// <inheritdoc />
        public decimal? ExchangeRate => State.ExchangeRate;

        /// <inheritdoc />
        public IEvent<IDeferExchangerChangedListener> ChangedEvent => _changedEvent;

        private void OnDisconnected()
        {
            State = State.Disconnect();
        }

        private void OnFailedToReceiveExchanger()
        {
            State = State.Fail();
        }

        private void OnExchangerReceived(IAssetExchanger assetExchanger)
        {
            State = State.SetExchanger(assetExchanger);
        }

        private void RaiseChanged()
        {
            _changedEvent.ForEachListener(l => l.OnDeferExchangerChanged(this));
        }

        private void RequestExchanger()
        {
            State = State.RequestExchanger();
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _contextFacade.Changed -= RaiseChanged;
            _contextFacade.ReadyToRequestExchanger -= RequestExchanger;
            _contextFacade.ExchangerReceived -= OnExchangerReceived;
            _contextFacade.FailedToReceiveExchanger -= OnFailedToReceiveExchanger;
            _contextFacade.Disconnected -= OnDisconnected;
            _contextFacade.Dispose();
            // The handlers are removed first, so nothing from the context can start a transition
            // after this final one.
            State = State.HandleDispose();
        }
    }
}
