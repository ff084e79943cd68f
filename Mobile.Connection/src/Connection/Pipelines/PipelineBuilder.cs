/*
 * Collects inbound and outbound handlers in the order given and, on Build, adds them in that order
 * to a new Pipeline, so the first handler added is the first to see messages. Its members are
 * reachable only through IPipelineBuilder, because Create returns that interface and the other
 * methods are explicit implementations.
 */
using System.Collections.Generic;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Connection.Channel;

namespace Mobile.Connection.Connection.Pipelines
{
    public class PipelineBuilder : IPipelineBuilder
    {
        private readonly LinkedList<IInboundHandler> _inboundStreamHandlers = new LinkedList<IInboundHandler>();
        private readonly LinkedList<IOutboundHandler> _outboundStreamHandlers = new LinkedList<IOutboundHandler>();

        private PipelineBuilder() {}

        IPipelineBuilder IPipelineBuilder.AddOutboundStreamHandler(IOutboundHandler handler)
        {
            _outboundStreamHandlers.AddLast(handler);
            return this;
        }

        IPipelineBuilder IPipelineBuilder.AddInboundStreamHandler(IInboundHandler handler)
        {
            _inboundStreamHandlers.AddLast(handler);
            return this;
        }

        /// <summary>
        /// Every pipeline built from this builder gets the same handler instances. No network
        /// channel is set, so outbound messages stop after the last handler until one is.
        /// </summary>
        IPipeline IPipelineBuilder.Build(ILogger logger)
        {
            var pipeline = new Pipeline(logger);

            foreach (var inboundHandler in _inboundStreamHandlers)
            {
                pipeline.AddInboundStreamHandler(inboundHandler);
            }

            foreach (var outboundHandler in _outboundStreamHandlers)
            {
                pipeline.AddOutboundStreamHandler(outboundHandler);
            }
            
            return pipeline;
        }

        public static IPipelineBuilder Create()
        {
            return new PipelineBuilder();
        }
    }
}
