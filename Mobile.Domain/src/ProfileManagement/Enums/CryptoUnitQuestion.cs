/*
 * Answers to the crypto unit question, numbered 0 to 3.
 */
namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum CryptoUnitQuestion
    {
        Value1,

        Value2,

        Value3,

        Value4
    }
}
