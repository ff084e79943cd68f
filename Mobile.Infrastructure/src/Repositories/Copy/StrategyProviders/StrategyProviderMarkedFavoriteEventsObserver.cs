/*
 * Relays the server's favourite marked and unmarked notifications as domain events. Each callback
 * translates the incoming strategy provider with the injected translator and raises the matching
 * event. Both callbacks are active from the end of the constructor until Dispose, and nothing else
 * is kept between calls.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Infrastructure.Translators;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    /// <summary>
    /// Turns the server's favourite marked and unmarked events into Marked and Unmarked. The
    /// server callbacks stay registered from construction until Dispose.
    /// </summary>
    [Export(InstanceKind.SingleInstance, "Copy", typeof(IStrategyProviderMarkedFavoriteEventsObserver))]
    public class StrategyProviderMarkedFavoriteEventsObserver : IStrategyProviderMarkedFavoriteEventsObserver
    {
        /// <summary>
        /// Handle returned by the marked registration; disposing it ends that callback.
        /// </summary>
        private readonly IDisposable _markedSubscription;
        private readonly IStrategyProviderTranslator _translator;
        private readonly IDisposable _unmarkedSubscription;

        public StrategyProviderMarkedFavoriteEventsObserver(ICIdCommunicator cIdCommunicator, IStrategyProviderTranslator translator)
        {
            _translator = translator;
            // Registration happens during construction, so a handler attached to Marked or
            // Unmarked later misses any event that arrives before it.
            _markedSubscription = cIdCommunicator.RegisterCallback<ProtoJMFavoriteStrategyProviderMarkedEvent>(OnMarked);
            _unmarkedSubscription = cIdCommunicator.RegisterCallback<ProtoJMFavoriteStrategyProviderUnmarkedEvent>(OnUnmarked);
        }

        public event Action<IStrategyProvider> Marked;
        public event Action<IStrategyProvider> Unmarked;

        /// <summary>
        /// cmdId is not used. The provider is translated before Raise is called, so translation
        /// runs on every event even when no handler is attached.
        /// </summary>
        private void OnMarked(ProtoJMFavoriteStrategyProviderMarkedEvent markedEvent, string cmdId)
        {
            Marked.Raise(_translator.ToDomain(markedEvent.StrategyProvider));
        }

        private void OnUnmarked(ProtoJMFavoriteStrategyProviderUnmarkedEvent unmarkedEvent, string cmdId)
        {
            Unmarked.Raise(_translator.ToDomain(unmarkedEvent.StrategyProvider));
        }

        /// <summary>
        /// Disposes the two handles returned by RegisterCallback, in the order they were created.
        /// </summary>
        public void Dispose()
        {
            _markedSubscription.Dispose();
            _unmarkedSubscription.Dispose();
        }
    }
}
