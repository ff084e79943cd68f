/*
 * Loads shared charts asynchronously, either one by id or the collection for the sponsor. Each
 * result is wrapped in a TryResult and can be cancelled.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Chart.SharedCharts;
using Mobile.Domain.TryResult;

namespace Mobile.Infrastructure.Chart.SharedCharts
{
	public interface ISharedChartLoader
	{
		Task<TryResult<ISharedChart>> LoadAsync(long id, IPublicCancellationToken cancellationToken);

		/// <summary>
		/// Takes no sponsor argument, so the sponsor must come from somewhere other than the
		/// arguments.
		/// </summary>
		Task<TryResult<IReadOnlyCollection<ISharedChart>>> LoadForSponsorAsync(IPublicCancellationToken cancellationToken);
	}
}
