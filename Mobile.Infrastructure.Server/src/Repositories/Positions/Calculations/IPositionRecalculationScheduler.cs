/*
 * An interface with no members; PositionRecalculationScheduler implements it.
 */
namespace Mobile.Infrastructure.Server.Repositories.Positions.Calculations
{
    public interface IPositionRecalculationScheduler
    {
    }
}
