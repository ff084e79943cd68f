/*
 * Keeps the last broker name and trader login for each CId user id, with a nullable lookup and a
 * deletion.
 */
namespace Mobile.Domain.User
{
    public interface ILastLoggedUserPersistenceService
    {
        void SetLastLoggedTraderInfo(long cidUserId, string brokerName, long traderLogin);
        (string BrokerName, long TraderLogin)? TryGetLastLoggedTraderInfo(long cidUserId);
        void DeleteUserLastLoggedTraderInfo(long cidUserId);
    }
}
