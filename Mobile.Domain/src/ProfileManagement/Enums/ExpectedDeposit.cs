/*
 * Expected deposit bands in euros, numbered 0 to 3.
 */
namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum ExpectedDeposit
    {
        Less10000Euro,

        Between10001To50000Euro,

        Between50001To100000Euro,

        MoreThan100001Euro
    }
}
