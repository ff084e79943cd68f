/*
 * How much of an investment the client could risk losing, numbered 0 to 3.
 */
namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum RiskLosing
    {
        AllOfIt,

        MostOfIt,

        SomeOfIt,

        None
    }
}
