/*
 * How a position closed; Closed is also the default value.
 */
namespace Mobile.Domain.Blotter.Events.Trade
{
    public enum PositionClosedType
    {
        Closed,
        ClosedBySmartStopOut,
        ClosedBySLTP,
    }
}
