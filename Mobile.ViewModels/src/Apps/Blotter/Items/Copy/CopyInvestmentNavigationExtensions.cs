using System.Linq;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public static class CopyInvestmentNavigationExtensions
    {
        /// <summary>
        /// Opens the details of the user's investment held in the given copy account; false when
        /// no loaded investment uses that account.
        /// </summary>
        public static bool TryPushInvestmentDetails(this INavigationService navigationService, IFollowerRepository followerRepository,
            ICIdTraderAccount copyAccount)
        {
            var follower = followerRepository.Followers.FirstOrDefault(f => f.TraderLogin == copyAccount?.TraderLogin);
            if (follower == null)
                return false;

            navigationService.Push(typeof(FollowerDetailsViewModel), FollowerDetailsViewModelParameters.Create(follower.Id));
            return true;
        }
    }
}
