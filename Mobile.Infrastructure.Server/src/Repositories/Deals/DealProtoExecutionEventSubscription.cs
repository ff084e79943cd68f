/*
 * Turns server execution events into closing light deals and raises Received for them, buffering
 * deals while suspended. It starts suspended, so deals that arrive before the first Activate are
 * kept in a pending list. Activate raises them in arrival order and then passes new deals straight
 * through. Suspend resumes buffering, and when the communicator loses readiness the subscription
 * suspends and discards the buffer.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Attributes.MetadataAttributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Mobile.Domain.Connection;
using Mobile.Domain.Deals;
using Mobile.Infrastructure.Server.Translators;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Server.Repositories.Deals
{
    [Export]
    [ExportType(typeof(IDealProtoExecutionEventSubscription))]
    public sealed class DealProtoExecutionEventSubscription : IDealProtoExecutionEventSubscription
    {
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IClosingProtoDealToLightDealTranslator _translator;
        /// <summary>
        /// Deals translated while suspended, kept in arrival order until Activate raises them or a
        /// readiness loss clears them.
        /// </summary>
        private readonly List<IClosingLightDeal> _pendingDomainObjects = new List<IClosingLightDeal>();

        private bool _isSuspended = true;

        public DealProtoExecutionEventSubscription(IClosingProtoDealToLightDealTranslator translator, IServerCommunicator serverCommunicator)
        {
            _translator = translator;
            _serverCommunicator = serverCommunicator;

            serverCommunicator.RegisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);
            serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
        }

        public event Action<IClosingLightDeal> Received;

        /// <summary>
        /// Calling Activate while already active does nothing, so pending deals are raised only
        /// once.
        /// </summary>
        public void Activate()
        {
            if (!_isSuspended)
            {
                return;
            }

            foreach (var pendingDomainObject in _pendingDomainObjects)
            {
                RaiseReceived(pendingDomainObject);
            }

            _isSuspended = false;
            _pendingDomainObjects.Clear();
        }

        /// <summary>
        /// Deals already pending are kept and will be raised by the next Activate.
        /// </summary>
        public void Suspend()
        {
            _isSuspended = true;
        }

        private void OnServerCommunicatorIsReadyChanged()
        {
            if (_serverCommunicator.IsReady)
            {
                return;
            }

            _isSuspended = true;
            _pendingDomainObjects.Clear();
        }

        /// <summary>
        /// Events without a deal are ignored, and translation results other than Ok are dropped
        /// without notice. The suspended check runs after the translation is awaited, so the state
        /// when translation completes, not when the event arrived, decides whether the deal is
        /// raised or buffered.
        /// </summary>
        private async void OnProtoExecutionEvent(ProtoExecutionEvent protoExecutionEvent, string cmdId)
        {
            var protoDeal = protoExecutionEvent.Deal;

            if (protoDeal == null)
            {
                return;
            }

            var translationResult = await _translator.TranslateAsync(protoDeal, PublicCancellationToken.None);

            switch (translationResult)
            {
                case Ok<IClosingLightDeal> okResultWithDomainObject:
                {
                    if (_isSuspended)
                    {
                        _pendingDomainObjects.Add(okResultWithDomainObject.Value);
                        break;
                    }

                    RaiseReceived(okResultWithDomainObject.Value);

                    break;
                }
            }
        }

        private void RaiseReceived(IClosingLightDeal domainObject)
        {
            Received.Raise(domainObject);
        }

        public void Dispose()
        {
            _serverCommunicator.UnregisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);
            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
        }
    }
}
