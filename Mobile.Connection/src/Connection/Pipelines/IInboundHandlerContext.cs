/*
 * The handler context given to inbound handlers; it adds nothing to the base context.
 */
namespace Mobile.Connection.Connection.Pipelines
{
    public interface IInboundHandlerContext : IPipelineHandlerContext
    {
    }
}
