using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds
{
    /// <summary>
    /// Opens a funds screen for one follower; the back stack sets only FollowerId.
    /// </summary>
    public class AddFundsViewModelParameter
    {
        public AddFundsViewModelParameter()
        {
        }

        public AddFundsViewModelParameter(IFollower follower, ActionMenuLocation actionMenuLocation)
        {
            FollowerId = follower.Id;
            ActionMenuLocation = actionMenuLocation;
        }

        public long FollowerId { get; set; }

        public ActionMenuLocation ActionMenuLocation { get; set; }
    }
}
