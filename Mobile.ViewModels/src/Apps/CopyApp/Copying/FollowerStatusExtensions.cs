/*
 * Maps a follower's status to the CopyingStatus used by the copy screens, and maps that status to
 * display text; the text method goes through the status method.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    /// <summary>The copying state of a follower as the copy screens show it.</summary>
    public static class FollowerStatusExtensions
    {
        public static CopyingStatus ToCopyingStatus(this IFollower follower)
        {
            switch (follower.FollowerStatus)
            {
                // Stopping and Error keep their own states; every other listed status collapses
                // into Stopped.
                case FollowerStatus.Stopping:
                    return CopyingStatus.Stopping;
                case FollowerStatus.Error:
                    return CopyingStatus.Error;
                case FollowerStatus.Paused:
                case FollowerStatus.Closed:
                case FollowerStatus.StoppedOut:
                case FollowerStatus.Removed:
                case FollowerStatus.StoppedIfLossEquity:
                case FollowerStatus.BlockedByManager:
                case FollowerStatus.BlockedByOtherConditions:
                case FollowerStatus.ReadyForWithdrawal:
                    return CopyingStatus.Stopped;
                default:
                    // Any status not listed falls here. A follower with an equity stop loss
                    // threshold, even zero, shows as ActiveEquityStopLoss; otherwise it shows as
                    // Started.
                    return follower.EquityStopLossThreshold.HasValue ? CopyingStatus.ActiveEquityStopLoss : CopyingStatus.Started;
            }
        }

        /// <summary>
        /// The text follows ToCopyingStatus, so a Paused follower reads as MobileStrings.Stopped.
        /// </summary>
        public static string CalculateCopyingStatusDescription(this IFollower follower)
        {
            switch (follower.ToCopyingStatus())
            {
                case CopyingStatus.Stopping:
                    return "Stopping";
                case CopyingStatus.Stopped:
                    return MobileStrings.Stopped;
                case CopyingStatus.Error:
                    return MobileStrings.Error;
                // Both Started and ActiveEquityStopLoss get the Copy_Active text.
                default:
                    return MobileStrings.Copy_Active;
            }
        }
    }
}
