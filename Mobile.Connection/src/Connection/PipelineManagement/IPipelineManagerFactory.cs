/*
 * Creates named pipeline managers, with the pipeline factory kind chosen by the type parameter.
 */
using Mobile.Connection.Connection.PipelineFactories;

namespace Mobile.Connection.Connection.PipelineManagement
{
    public interface IPipelineManagerFactory<TPipelineFactory> where TPipelineFactory : IPipelineFactory
    {
        IPipelineManager Create(string connectionName);
    }
}
