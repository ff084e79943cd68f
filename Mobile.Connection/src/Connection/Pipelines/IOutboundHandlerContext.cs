/*
 * The handler context given to outbound handlers; it adds nothing to the base context.
 */
namespace Mobile.Connection.Connection.Pipelines
{
    public interface IOutboundHandlerContext : IPipelineHandlerContext
    {
    }
}
