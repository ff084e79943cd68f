/*
 * Offers three asynchronous ways to obtain a ChartJson: load one by name, load or create a local
 * chart by name, or create a new one. Each can be cancelled through the public token.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Infrastructure.Chart
{
	public interface IChartJsonLoader
	{
		Task<ChartJson> LoadChart(string chartName, IPublicCancellationToken publicCancellationToken);

		Task<ChartJson> LoadOrCreateLocalChart(string chartName, IPublicCancellationToken publicCancellationToken);

		Task<ChartJson> CreateNewChart(IPublicCancellationToken publicCancellationToken);
	}
}
