/*
 * Creates a network channel over a given pipeline, using the supplied logger factory.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Connection.Pipelines;

namespace Mobile.Connection.Connection.Channel
{
    public interface INetworkChannelFactory
    {
        INetworkChannel Create(IPipeline pipeline, LoggerFactory loggerFactory);
    }
}
