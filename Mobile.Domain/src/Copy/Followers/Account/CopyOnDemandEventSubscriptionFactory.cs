/*
 * A class that implements its interface and declares no members of its own.
 */
namespace Mobile.Domain.Copy.Followers.Account
{
    public class CopyOnDemandEventSubscriptionFactory : ICopyOnDemandEventSubscriptionFactory
    {
    }
}
