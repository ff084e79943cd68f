/*
 * Empty implementation of IPositionProfitMonitor, with no members or behavior.
 */
namespace Mobile.Domain.Trading.Positions
{
    public class PositionProfitMonitor : IPositionProfitMonitor
    {
    }
}
