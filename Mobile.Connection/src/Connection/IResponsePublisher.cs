/*
 * Publishes responses with their command id and lets callbacks register and unregister per
 * response type.
 */
using System;

namespace Mobile.Connection.Connection
{
    public interface IResponsePublisher
    {
        void PublishResponse(object response, string cmdId, params Type[] additionalResponseTypes);

        void RegisterCallback<TResponse>(Action<TResponse, string> callback);

        void UnregisterCallback<TResponse>(Action<TResponse, string> callback);
    }
}
