using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying
{
    /// <summary>
    /// The outcome of restarting a follower; a failure carries the error.
    /// </summary>
    public sealed class RestartCopyingResult : PromiseResult
    {
        public new static readonly RestartCopyingResult Success = new RestartCopyingResult(true, null);

        public RestartCopyingResult(Error error) : this(false, error)
        {
        }

        private RestartCopyingResult(bool succeed, Error error) : base(succeed)
        {
            Error = error;
        }

        public Error Error { get; }
    }
}
