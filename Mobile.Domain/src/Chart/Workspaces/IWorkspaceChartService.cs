/*
 * Contract for creating a chart for a symbol in a named workspace, with an event that hands out
 * each created chart model.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Chart.Workspaces
{
    public interface IWorkspaceChartService
    {
        event Action<IChartModel> ChartCreated;

        Task<IChartModel> CreateChartAsync(string workspaceName, string symbolName, IPublicCancellationToken publicCancellationToken);
    }
}
