using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Connection.Promises
{
    /// <summary>
    /// The outcome of a server request: whether it succeeded and, when it did not, the error.
    /// </summary>
    public class ServerResult : PromiseResult
    {
        public ServerResult() : this(true, null)
        {
        }

        public ServerResult(Error error) : this(false, error)
        {
        }

        public ServerResult(bool success) : this(success, null)
        {
        }

        public ServerResult(bool success, Error error) : base(success)
        {
            Error = error;
        }

        public Error Error { get; }

        public string ErrorCode => Error?.ErrorCode;
    }

    /// <summary>
    /// A server outcome that carries the received value.
    /// </summary>
    public class ServerResult<T> : ServerResult
    {
        public ServerResult(bool success, Error error, T result) : base(success, error)
        {
            Result = result;
        }

        public T Result { get; }
    }
}
