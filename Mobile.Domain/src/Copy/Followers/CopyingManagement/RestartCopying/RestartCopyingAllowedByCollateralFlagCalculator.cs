namespace Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying
{
    /// <summary>
    /// A follower whose collateral is used up cannot restart copying.
    /// </summary>
    public class RestartCopyingAllowedByCollateralFlagCalculator : IRestartCopyingAllowedByCollateralFlagCalculator
    {
        public bool CanRestartCopy(IFollower follower)
        {
            return !follower.IsCollateralOver;
        }
    }
}
