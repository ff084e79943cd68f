/*
 * Loads charts asynchronously: metadata only for a workspace name, full charts for a workspace
 * name, or full charts for a set of ids. All results are read-only collections and each call can
 * be cancelled.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Chart;

namespace Mobile.Infrastructure.Chart
{
	public interface IChartsLoader
	{
		Task<IReadOnlyCollection<IChartMetadata>> LoadMetadataListAsync(
			string workspaceName,
			IPublicCancellationToken cancellationToken);

		Task<IReadOnlyCollection<IFullChart>> LoadFullListAsync(string workspaceName, IPublicCancellationToken cancellationToken);

		Task<IReadOnlyCollection<IFullChart>> LoadByIdsListAsync(IEnumerable<string> ids, IPublicCancellationToken cancellationToken);
	}
}
