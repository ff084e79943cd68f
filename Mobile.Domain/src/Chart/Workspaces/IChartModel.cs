/*
 * A chart model exposing only its string chart id.
 */
namespace Mobile.Domain.Chart.Workspaces
{
    public interface IChartModel
    {
        string ChartId { get; }
    }
}
