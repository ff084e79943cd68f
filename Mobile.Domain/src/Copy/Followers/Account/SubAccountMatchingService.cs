/*
 * Implements ISubAccountMatchingService for accounts in the Copy.Followers.Account namespace.
 */
namespace Mobile.Domain.Copy.Followers.Account
{
    public class SubAccountMatchingService : ISubAccountMatchingService
    {
    }
}
