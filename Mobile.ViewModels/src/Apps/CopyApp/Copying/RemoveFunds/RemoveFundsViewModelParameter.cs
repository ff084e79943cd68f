/*
 * Plain mutable holder that pairs a follower id with an ActionMenuLocation.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds
{
    public class RemoveFundsViewModelParameter
    {
        public long FollowerId { get; set; }

        public ActionMenuLocation ActionMenuLocation { get; set; }
    }
}
