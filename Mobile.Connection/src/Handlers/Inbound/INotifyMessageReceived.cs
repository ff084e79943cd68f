/*
 * Exposes a single event whose handlers receive an IInboundPipelineMessage.
 */
using System;
using Mobile.Connection.Connection.Channel;

namespace Mobile.Connection.Handlers.Inbound
{
    public interface INotifyMessageReceived
    {
        event Action<IInboundPipelineMessage> MessageReceived;
    }
}
