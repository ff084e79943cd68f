/*
 * Callbacks for access-rights and limited-risk changes; neither passes the new value.
 */
namespace Mobile.Domain.Account
{
    public interface ITradingAccountInfoAccessRightsAndRiskListener
    {
        void AccessRightsChanged();
        void IsLimitedRiskChanged();
    }
}
