/*
 * The connection stages of a pipeline, from initial through authenticated to disconnected.
 */
namespace Mobile.Connection.Connection.PipelineManagement
{
    public enum PipelineConnectionState
    {
        Initial,
        Connecting,
        Connected,
        Authenticated,
        Disconnected
    }
}
