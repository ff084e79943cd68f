/*
 * Supplies successive command ids; PipelineManager.SendRequest takes one for each non-ping
 * request.
 */
namespace Mobile.Connection.Connection
{
    public interface ICommandIdGenerator
    {
        string GetNext();
    }
}
