using System.Linq;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
	/// <summary>
	/// Finds the account among the user's linked accounts of all brokers. An unknown login asks
	/// for a fresh account list once and looks again; null when it is still unknown.
	/// </summary>
	public class GetTraderAccountService : IGetTraderAccountService
	{
		private readonly IAccountsFromAllBrokersRepository _accountsFromAllBrokersRepository;

		public GetTraderAccountService(IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository)
		{
			_accountsFromAllBrokersRepository = accountsFromAllBrokersRepository;
		}

		public async Task<ICIdTraderAccount> GetAsync(long traderLogin, IPublicCancellationToken cancellationToken)
		{
			var account = Find(traderLogin);
			if (account != null)
			{
				return account;
			}

			await _accountsFromAllBrokersRepository.RequestsAccountsUpdatingAsync(cancellationToken);
			return Find(traderLogin);
		}

		private ICIdTraderAccount Find(long traderLogin)
		{
			return _accountsFromAllBrokersRepository.AllLinkedAccounts.FirstOrDefault(a => a.TraderLogin == traderLogin);
		}
	}
}
