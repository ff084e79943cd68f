/*
 * Reads and writes the persisted flag for showing the chart on the left side.
 */
namespace Mobile.Infrastructure.Persistence
{
    public interface IShowChartAtTheLeftSidePersistenceService
    {
        bool ShowChartAtTheLeftSide { get; set; }
    }
}
