/*
 * Access rights a trader account can have; None is the default value.
 */
namespace Mobile.Domain.CId.Account
{
    public enum AccountAccessRights
    {
        None,
        FullAccess,
        CloseOnly,
        NoTrading,
        NoLogin
    }
}
