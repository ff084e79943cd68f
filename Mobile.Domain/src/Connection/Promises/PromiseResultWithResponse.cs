using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Connection.Promises
{
    /// <summary>
    /// The outcome of a server request with the received response message and, on failure, the error.
    /// </summary>
    public class PromiseResultWithResponse : ServerResult, IResultWithResponse
    {
        public PromiseResultWithResponse(bool succeed, object response, Error error) : base(succeed, error)
        {
            Response = response;
        }

        public object Response { get; }
    }
}
