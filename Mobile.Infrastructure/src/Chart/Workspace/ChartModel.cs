/*
 * Holds only the id of one chart; the multi-instance export lets a new instance be made per id.
 */
using Core.Container.Attributes;
using Mobile.Domain.Chart.Workspaces;

namespace Mobile.Infrastructure.Chart.Workspace
{
    [Export(InstanceKind.MultiInstance, typeof(IChartModel))]
    public class ChartModel : IChartModel
    {
        public ChartModel(string chartId)
        {
            ChartId = chartId;
        }

        public string ChartId { get; }
    }
}
