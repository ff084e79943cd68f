/*
 * Marker for a trade size; the implementations hold either a volume with units or a stake.
 */
namespace Mobile.Domain.Blotter.Events
{
    public interface IBlotterSize
    {
    }
}
