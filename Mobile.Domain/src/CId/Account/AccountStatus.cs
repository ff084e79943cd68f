/*
 * Status of a trader account; Active is the default value.
 */
namespace Mobile.Domain.CId.Account
{
    public enum AccountStatus
    {
        Active,
        Inactive,
        Blocked,
        Deleted
    }
}
