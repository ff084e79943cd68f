/*
 * Asynchronously fetches the trader account for a numeric trader login, and can be cancelled
 * through the public token.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
	public interface IGetTraderAccountService
	{
		Task<ICIdTraderAccount> GetAsync(long traderLogin, IPublicCancellationToken cancellationToken);
	}
}
