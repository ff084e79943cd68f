/*
 * An empty class implementing a factory interface that has no members.
 */
namespace Mobile.Domain.Symbols.Distances
{
    public class DistanceFactory : IDistanceFactory
    {
    }
}
