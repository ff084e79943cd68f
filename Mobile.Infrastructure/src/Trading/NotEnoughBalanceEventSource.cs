/*
 * Raises the parameterless NotEnoughBalance event whenever the server sends an execution event
 * whose error code maps to insufficient funds. It listens for server execution events only when
 * the current broker configuration enables the not-enough-balance redirect. That flag is read in
 * the constructor to decide whether to register the callback, and read again in Dispose to decide
 * whether to unregister it.
 */
using System;
using Mobile.Domain.Connection;
using Mobile.Domain.Parameters;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Mobile.Domain.Trading;
using Mobile.Infrastructure.Server.Extensions;

namespace Mobile.Infrastructure.Trading
{
    [Export(InstanceKind.Singleton, typeof(INotEnoughBalanceEventSource))]
    public class NotEnoughBalanceEventSource : INotEnoughBalanceEventSource
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IServerCommunicator _serverCommunicator;

        public event Action NotEnoughBalance;

        public NotEnoughBalanceEventSource(IServerCommunicator serverCommunicator,
            IBrokerConfigurationRepository brokerConfigurationRepository)
        {
            _serverCommunicator = serverCommunicator;
            _brokerConfigurationRepository = brokerConfigurationRepository;

            if (_brokerConfigurationRepository.CurrentBrokerConfiguration.IsNotEnoughBalanceRedirectEnabled)
            {
                _serverCommunicator.RegisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);
            }
        }

        /// <summary>
        /// The second callback argument is not used. Only the execution event's error code decides
        /// whether the event is raised.
        /// </summary>
        private void OnProtoExecutionEvent(ProtoExecutionEvent executionEvent, string _)
        {
            // Null or empty codes return before TranslateToDomain is called. Any other code that
            // does not translate to InsufficientFunds is ignored as well.
            if (executionEvent.ErrorCode.IsNullOrEmpty() ||
                executionEvent.ErrorCode.TranslateToDomain() != ErrorCode.InsufficientFunds)
                return;
            
            NotEnoughBalance.Raise();
        }

        public void Dispose()
        {
            if (_brokerConfigurationRepository.CurrentBrokerConfiguration.IsNotEnoughBalanceRedirectEnabled)
            {
                _serverCommunicator.UnregisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);
            }
        }
    }
}
