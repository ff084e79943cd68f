/*
 * Builds a pipeline around the given final inbound handler, logging through the supplied factory.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Connection.Pipelines;

namespace Mobile.Connection.Connection.PipelineFactories
{
    public interface IPipelineFactory
    {
        IPipeline Create(IInboundHandler finalHandler, LoggerFactory loggerFactory);
    }
}
