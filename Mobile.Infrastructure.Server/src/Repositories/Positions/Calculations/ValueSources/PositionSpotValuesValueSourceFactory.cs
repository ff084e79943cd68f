/*
 * Implements its interface, which requires no members, and adds no state or behavior of its own.
 */
namespace Mobile.Infrastructure.Server.Repositories.Positions.Calculations.ValueSources
{
    public class PositionSpotValuesValueSourceFactory : IPositionSpotValuesValueSourceFactory
    {
    }
}
