/*
 * A fluent builder that collects inbound and outbound handlers, with each add returning the
 * builder, and then builds a pipeline with a logger.
 */
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Connection.Connection.Pipelines
{
    public interface IPipelineBuilder
    {
        IPipelineBuilder AddOutboundStreamHandler(IOutboundHandler handler);

        IPipelineBuilder AddInboundStreamHandler(IInboundHandler handler);

        IPipeline Build(ILogger logger);
    }
}
