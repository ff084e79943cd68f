using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;
using Mobile.Infrastructure.Server.PersistingMechanism.Users;

namespace Mobile.Infrastructure.Account
{
    /// <summary>
    /// Holds the trader accounts memento and its translator. Both are supplied through the
    /// constructor and never reassigned.
    /// </summary>
    [Export(typeof(ICidTraderAccountsPersistenceService))]
    public class CidTraderAccountsPersistenceService : ICidTraderAccountsPersistenceService
    {
        readonly ICIdTraderAccountMementoTranslator _cIdTraderAccountMementoTranslator;
        readonly CidTraderAccountsMemento _cidTraderAccountsMemento;

        public CidTraderAccountsPersistenceService(CidTraderAccountsMemento cidTraderAccountsMemento, ICIdTraderAccountMementoTranslator cIdTraderAccountMementoTranslator)
        {
            _cidTraderAccountsMemento = cidTraderAccountsMemento;
            _cIdTraderAccountMementoTranslator = cIdTraderAccountMementoTranslator;
        }

        public List<ICIdTraderAccount> ReadAccounts()
        {
            return _cidTraderAccountsMemento.TraderAccounts.Select(_cIdTraderAccountMementoTranslator.Translate).ToList();
        }

        public void WriteAccounts(IEnumerable<ICIdTraderAccount> accounts)
        {
            _cidTraderAccountsMemento.TraderAccounts = accounts.Select(_cIdTraderAccountMementoTranslator.Translate).ToList();
        }
    }
}
