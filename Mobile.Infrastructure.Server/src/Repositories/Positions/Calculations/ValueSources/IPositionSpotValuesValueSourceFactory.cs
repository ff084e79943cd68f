/*
 * Declares no members, so implementing it takes nothing beyond the type declaration.
 */
namespace Mobile.Infrastructure.Server.Repositories.Positions.Calculations.ValueSources
{
    public interface IPositionSpotValuesValueSourceFactory
    {
    }
}
