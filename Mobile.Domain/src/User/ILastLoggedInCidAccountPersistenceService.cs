/*
 * Stores and reads back the nullable account id of the last logged-in account.
 */
namespace Mobile.Domain.User
{
    public interface ILastLoggedInCidAccountPersistenceService
    {
        void SetLastPellaroAccountId(long? pellaroTraderAccountId);

        long? GetLastPellaroAccountId();
    }
}
