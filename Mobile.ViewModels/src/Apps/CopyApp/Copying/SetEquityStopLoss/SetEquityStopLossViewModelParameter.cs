/*
 * Carries the follower id and the menu location that SetEquityStopLossViewModel reads during
 * initialization.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss
{
    public class SetEquityStopLossViewModelParameter
    {
        public long FollowerId { get; set; }
        
        public ActionMenuLocation ActionMenuLocation { get; set; }
    }
}
