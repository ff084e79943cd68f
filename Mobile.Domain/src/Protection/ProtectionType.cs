/*
 * The two protection kinds. StopLoss is first, so it is the enum's default value.
 */
namespace Mobile.Domain.Protection
{
    public enum ProtectionType
    {
        StopLoss,
        TakeProfit
    }
}
