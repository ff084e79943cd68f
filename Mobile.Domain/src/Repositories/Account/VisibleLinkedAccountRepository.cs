using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Repositories.Account
{
    /// <summary>
    /// The loginable linked accounts that the user has not hidden; ready with the loginable accounts.
    /// </summary>
    public class VisibleLinkedAccountRepository : ReadyStatusWrapper, IVisibleLinkedAccountRepository
    {
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;

        public VisibleLinkedAccountRepository(ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
            : base(loginableLinkedAccountRepository)
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
        }

        public IEnumerable<ICIdTraderAccount> Accounts => _loginableLinkedAccountRepository.Accounts.Where(account => !account.IsHidden);
    }
}
