/*
 * Loads domain AlgoInfo records, either one by id or a whole collection. Each result is wrapped in
 * a TryResult and can be cancelled.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Automate;
using Mobile.Domain.TryResult;

namespace Mobile.Infrastructure.Automate
{
	public interface IAlgoInfosLoader
	{
		Task<TryResult<AlgoInfo>> LoadByIdForSponsorAsync(long id, IPublicCancellationToken cancellationToken);

		/// <summary>
		/// Takes no nickname argument, so the nickname must come from somewhere other than the
		/// arguments.
		/// </summary>
		Task<TryResult<IReadOnlyCollection<AlgoInfo>>> LoadListByNicknameForSponsorAsync(
			IPublicCancellationToken cancellationToken);
	}
}
