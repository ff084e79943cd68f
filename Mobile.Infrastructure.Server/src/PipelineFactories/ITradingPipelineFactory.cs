/*
 * Adds no members to IPipelineFactory; it only gives the trading pipeline factory a type of its
 * own.
 */
using Mobile.Connection.Connection.PipelineFactories;

namespace Mobile.Infrastructure.Server.PipelineFactories
{
    public interface ITradingPipelineFactory : IPipelineFactory
    {
    }
}
