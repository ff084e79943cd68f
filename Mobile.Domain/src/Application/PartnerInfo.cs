/*
 * Immutable partner data: a referral base URL and redirect destinations, keeping the caller's
 * array reference as is.
 */
using Mobile.Domain.Application.Configuration;

namespace Mobile.Domain.Application
{
    public class PartnerInfo : IPartnerInfo
    {
        public PartnerInfo(string referalUrlBase, RedirectDestination[] redirectDestinations)
        {
            RedirectDestinations = redirectDestinations;
            ReferalUrlBase = referalUrlBase;
        }

        public string ReferalUrlBase { get; }
        public RedirectDestination[] RedirectDestinations { get; }
    }
}
