/*
 * Produces a log message string for any proto object passed as object.
 */
namespace Mobile.Connection.Log
{
    public interface IProtoObjectLogger
    {
        string GetLogMessageFor(object protoObject);
    }
}
