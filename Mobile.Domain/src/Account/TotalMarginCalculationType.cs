/*
 * Three ways to combine margin into a total; Reset picks Max.
 */
namespace Mobile.Domain.Account
{
    public enum TotalMarginCalculationType
    {
        Max,
        Sum,
        Net
    }
}
