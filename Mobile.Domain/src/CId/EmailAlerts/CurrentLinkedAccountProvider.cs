/*
 * Publishes the linked account whose TraderLogin matches the current trader account, as a value
 * source. It recomputes that value whenever the repository's account list changes, the
 * repository's readiness changes, or the current trader account changes. Dispose detaches the same
 * three handlers.
 */
namespace Mobile.Domain.CId.EmailAlerts
{
	using System.Linq;
	using Account;
	using Core.Container.Attributes;
	using Core.Tools.Threading;
	using Domain.CId.Account;
	using Domain.Repositories.Account;
	using Mobile.Domain.User;
	using Domain.ValueSources;
	
	[Export(typeof(ICurrentLinkedAccountProvider))]
	public sealed class CurrentLinkedAccountProvider : ICurrentLinkedAccountProvider
	{
		private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
		private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
		/// <summary>
		/// Starts as null. The constructor calls UpdateState once, and afterwards the value is
		/// recomputed whenever one of the three events below fires.
		/// </summary>
		private readonly VariableValueSource<ICIdTraderAccount> _currentLinkedAccount = new VariableValueSource<ICIdTraderAccount>(null);
		
		public CurrentLinkedAccountProvider(ICurrentTraderAccountProvider currentTraderAccountProvider, ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
		{
			_currentTraderAccountProvider = currentTraderAccountProvider;
			_loginableLinkedAccountRepository = loginableLinkedAccountRepository;
			_loginableLinkedAccountRepository.Accounts.Changed += UpdateState;
			_currentTraderAccountProvider.CurrentTraderAccountChanged += UpdateState;
			_loginableLinkedAccountRepository.IsReadyChanged += UpdateState;
			// Sets the first value at construction, instead of leaving it null until one of the
			// events fires.
			UpdateState();
		}

		public IValueSource<ICIdTraderAccount> CurrentLinkedAccount => _currentLinkedAccount;

		private void UpdateState()
		{
			// Both checks are needed: with no current trader account there is no login to match,
			// and the account list is read only once the repository reports ready.
			if (_currentTraderAccountProvider.CurrentTraderAccount != null && _loginableLinkedAccountRepository.IsReady)
			{
				// Takes the first account with an equal TraderLogin; if none matches, the value
				// becomes null, as when not ready.
				_currentLinkedAccount.SetValue(_loginableLinkedAccountRepository.Accounts.FirstOrDefault(a => a.TraderLogin == _currentTraderAccountProvider.CurrentTraderAccount.TraderLogin));
				return;
			}

			_currentLinkedAccount.SetValue(null);
		}

		public void Dispose()
		{
			_loginableLinkedAccountRepository.Accounts.Changed -= UpdateState;
			_currentTraderAccountProvider.CurrentTraderAccountChanged -= UpdateState;
			_loginableLinkedAccountRepository.IsReadyChanged -= UpdateState;
		}
	}
}
