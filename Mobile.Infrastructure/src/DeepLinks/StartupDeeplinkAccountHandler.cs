/*
 * Reads an account login and an optional plant id from a startup link's query. When they name a
 * visible linked account other than the current one, it asks the connection manager to log into
 * that account. The steps run in a fixed order: query parsing, login parsing, the user profile
 * check, waiting for the account repository, the lookup, then the comparison with the current
 * account. Because of that order, the repository is awaited only once the link really names an
 * account.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.CId;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Account;
using Mobile.Infrastructure.Bootstrapper;

namespace Mobile.Infrastructure.DeepLinks
{
	/// <summary>
	/// A link made for an account ("?acc=login[&amp;plant=id]") switches to that account before the
	/// link is opened. A link without "acc" is left alone; an account that cannot be found (or no
	/// logged-in user) throws AccountNotFoundStartupException.
	/// </summary>
	public class StartupDeeplinkAccountHandler : IStartupDeeplinkAccountHandler
	{
		private const string AccountParameterKey = "acc";
		private const string PlantParameterKey = "plant";

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(StartupDeeplinkAccountHandler));

		private readonly ICIdLoginService _cIdLoginService;
		private readonly IConnectionManager _connectionManager;
		private readonly IVisibleLinkedAccountRepository _visibleLinkedAccountRepository;

		public StartupDeeplinkAccountHandler(ICIdLoginService cIdLoginService, IConnectionManager connectionManager,
			IVisibleLinkedAccountRepository visibleLinkedAccountRepository)
		{
			_cIdLoginService = cIdLoginService;
			_connectionManager = connectionManager;
			_visibleLinkedAccountRepository = visibleLinkedAccountRepository;
		}

		public async Task HandleAsync(string link, IPublicCancellationToken cancellationToken)
		{
			var queryStart = link.IndexOf('?');
			if (queryStart < 0)
			{
				return;
			}

			// ParseQueryString skips a leading '?' itself, so the substring can keep it.
			var parameters = HttpUtility.ParseQueryString(link.Substring(queryStart));
			var accountString = parameters[AccountParameterKey];
			if (string.IsNullOrEmpty(accountString))
			{
				return;
			}

			// A value like "12ab", or one beyond the range of long, is treated as a wrong account
			// rather than ignored.
			if (!long.TryParse(accountString, out var login))
			{
				throw new AccountNotFoundStartupException($"Wrong account in link: {accountString}");
			}

			if (_cIdLoginService.UserProfile == null)
			{
				throw new AccountNotFoundStartupException($"No logged in user for account {login}");
			}

			var plantId = parameters[PlantParameterKey];
			await _visibleLinkedAccountRepository.ReadyAsync(cancellationToken);
			// With no plant in the link, the first account with that login wins, whatever its
			// plant. For example, login 5 on plants A and B picks whichever account the repository
			// lists first.
			var account = _visibleLinkedAccountRepository.Accounts.FirstOrDefault(a =>
				a.TraderLogin == login && (string.IsNullOrEmpty(plantId) || a.PlantId == plantId));
			if (account == null)
			{
				throw new AccountNotFoundStartupException($"Account {login} is not found");
			}

			var currentAccount = _connectionManager.Server.CurrentTraderAccount;
			// Already on that login and plant, so no reconnect is started.
			if (currentAccount != null && currentAccount.TraderLogin == account.TraderLogin &&
				currentAccount.PlantId == account.PlantId)
			{
				return;
			}

			_logger.Info($"Switch to account {login} from link");
			_connectionManager.LoginToServerWithExistingAccount(account);
		}
	}
}
