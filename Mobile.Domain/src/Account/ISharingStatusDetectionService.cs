/*
 * Maps a trader account to its current sharing status.
 */
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Account
{
    public interface ISharingStatusDetectionService
    {
        AccountSharingStatus GetStatus(ICIdTraderAccount account);
    }
}
