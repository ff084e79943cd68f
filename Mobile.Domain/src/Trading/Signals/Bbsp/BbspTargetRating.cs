/*
 * Rating scale for Bbsp targets, ordered Low, Good, Strong.
 */
namespace Mobile.Domain.Trading.Signals.Bbsp
{
    public enum BbspTargetRating
    {
        Low,
        Good,
        Strong
    }
}
