/*
 * A class with no members that implements IPositionRecalculationScheduler.
 */
namespace Mobile.Infrastructure.Server.Repositories.Positions.Calculations
{
    public class PositionRecalculationScheduler : IPositionRecalculationScheduler
    {
    }
}
