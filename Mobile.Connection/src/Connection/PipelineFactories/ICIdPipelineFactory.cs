/*
 * A pipeline factory with no members beyond its base, usable as a distinct type argument.
 */
namespace Mobile.Connection.Connection.PipelineFactories
{
    public interface ICIdPipelineFactory : IPipelineFactory
    {
    }
}
