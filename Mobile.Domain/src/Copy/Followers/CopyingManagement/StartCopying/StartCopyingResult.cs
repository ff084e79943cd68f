using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    /// <summary>
    /// The id of the follower that copying created, or the error that stopped it.
    /// </summary>
    public sealed class StartCopyingResult : PromiseResult
    {
        public StartCopyingResult(long followerId) : base(true)
        {
            StrategyFollowerId = followerId;
        }

        public StartCopyingResult(Error error) : base(false)
        {
            Error = error;
        }

        public long StrategyFollowerId { get; }

        public Error Error { get; }
    }
}
