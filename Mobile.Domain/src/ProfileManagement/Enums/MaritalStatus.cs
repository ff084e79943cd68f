/*
 * Marital statuses numbered 0 to 3.
 */
namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum MaritalStatus
    {
        Married,

        MarriedWithKids,

        SingleParent,

        Single
    }
}
