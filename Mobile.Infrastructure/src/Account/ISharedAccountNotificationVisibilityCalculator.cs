/*
 * Declares a per-account yes/no decision on whether a notification shows.
 */
using Mobile.Domain.CId.Account;

namespace Mobile.Infrastructure.Account
{
    public interface ISharedAccountNotificationVisibilityCalculator
    {
        bool ShouldShow(ICIdTraderAccount account);
    }
}
