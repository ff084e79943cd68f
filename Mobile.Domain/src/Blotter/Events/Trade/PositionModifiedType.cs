/*
 * The kind of position change; Increased is the enum's default value.
 */
namespace Mobile.Domain.Blotter.Events.Trade
{
    public enum PositionModifiedType
    {
        Increased,
        Decreased,
        Reversed,
        ModifiedBySmartStopOut,
    }
}
