/*
 * Maps a server error code string to an operation result.
 */
using Mobile.Domain.Connection;

namespace Mobile.Connection.Connection.ServerRequests
{
    public interface IProtoErrorCodeTranslator
    {
        OperationResult Translate(string errorCode);
    }
}
