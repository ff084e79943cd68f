using System;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying
{
    public interface IRestartCopyingAllowedByCollateralFlagCalculator
    {
        /// <summary>Whether the follower's collateral state lets copying be restarted.</summary>
        bool CanRestartCopy(IFollower follower);
    }
}
