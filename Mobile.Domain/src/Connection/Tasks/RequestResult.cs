using Mobile.Domain.Connection;

namespace Mobile.Domain.Connection.Tasks
{
    /// <summary>
    /// The answer to a request: whether it succeeded, the response message and, on failure, the error.
    /// </summary>
    public class RequestResult<T>
    {
        public RequestResult(bool succeed, T response, Error error = null)
        {
            Succeed = succeed;
            Response = response;
            Error = error;
        }

        public bool Succeed { get; }

        public T Response { get; }

        public Error Error { get; }
    }
}
