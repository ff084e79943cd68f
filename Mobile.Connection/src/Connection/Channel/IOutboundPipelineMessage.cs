/*
 * Marks messages that travel outward through a pipeline.
 */
namespace Mobile.Connection.Connection.Channel
{
    public interface IOutboundPipelineMessage
    {
    }
}
