/*
 * Turns provider events pushed by the communicator into three domain events. The constructor
 * registers one callback for ProtoJMProviderEvent and keeps the returned registration, which
 * Dispose releases. Each event is routed by its action: created and modified events are translated
 * to a domain provider and raised as Created or Updated, while deleted events raise Deleted with
 * only the provider id.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Infrastructure.Translators;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    [Export(InstanceKind.SingleForBounded, "Copy", typeof(IStrategyProviderStateEventsObserver))]
    public class StrategyProviderStateEventsObserver : IStrategyProviderStateEventsObserver
    {
        private readonly IDisposable _strategyProviderEventSubscription;
        private readonly IStrategyProviderTranslator _translator;

        public StrategyProviderStateEventsObserver(ICIdCommunicator cIdCommunicator,
            IStrategyProviderTranslator translator)
        {
            _translator = translator;

            // Registration happens in the constructor, so events can arrive as soon as the
            // instance exists, even before any handler is attached.
            _strategyProviderEventSubscription = cIdCommunicator.RegisterCallback<ProtoJMProviderEvent>(OnStrategyProviderUpdatedEventReceived);
        }

        public event Action<IStrategyProvider> Created;
        public event Action<IStrategyProvider> Updated;
        public event Action<long> Deleted;

        private void OnStrategyProviderUpdatedEventReceived(ProtoJMProviderEvent strategyProviderEvent, string cmdId)
        {
            switch (strategyProviderEvent.Action)
            {
                case ProtoCHStrategyProviderUpdateAction.CHSTRATEGY_PROVIDER_UPDATE_CREATED:
                    {
                        var strategyProvider = _translator.ToDomain(strategyProviderEvent.StrategyProvider);
                        // A new translated object is raised each time; the cache stores it only if
                        // no provider with that id is cached yet.
                        Created.Raise(strategyProvider);
                    }
                    break;

                case ProtoCHStrategyProviderUpdateAction.CHSTRATEGY_PROVIDER_UPDATE_DELETED:
                    {
                        // Deletion needs no translation; only the id of the embedded provider is
                        // passed on.
                        Deleted.Raise(strategyProviderEvent.StrategyProvider.StrategyProviderId);
                    }
                    break;

                case ProtoCHStrategyProviderUpdateAction.CHSTRATEGY_PROVIDER_UPDATE_MODIFIED:
                    {
                        var strategyProvider = _translator.ToDomain(strategyProviderEvent.StrategyProvider);
                        // The translated object carries the new data; the cache copies it into its
                        // existing instance rather than storing this one.
                        Updated.Raise(strategyProvider);
                    }
                    break;

                default:
                    // An action outside the three handled values throws inside the communicator's
                    // callback.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void Dispose()
        {
            _strategyProviderEventSubscription.Dispose();
        }
    }
}
