/*
 * Converts between trader accounts and the in-memory CidTraderAccountsMemento through the memento
 * translator. Reading uses the memento's current list. Writing replaces that list and asks the
 * persistence service to save the memento type.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Persistence;
using Mobile.Infrastructure.Server.PersistingMechanism.Users;

namespace Mobile.Infrastructure.Account
{
    [Export(typeof(ICidTraderAccountsPersistenceService))]
    public class CidTraderAccountsPersistenceService : ICidTraderAccountsPersistenceService
    {
        readonly ICIdTraderAccountMementoTranslator _cIdTraderAccountMementoTranslator;
        readonly CidTraderAccountsMemento _cidTraderAccountsMemento;
        readonly IPersistenceService _persistenceService;

        public CidTraderAccountsPersistenceService(CidTraderAccountsMemento cidTraderAccountsMemento, ICIdTraderAccountMementoTranslator cIdTraderAccountMementoTranslator, IPersistenceService persistenceService)
        {
            _persistenceService = persistenceService;
            _cidTraderAccountsMemento = cidTraderAccountsMemento;
            _cIdTraderAccountMementoTranslator = cIdTraderAccountMementoTranslator;
        }

        /// <summary>
        /// Reads the memento already in memory and does not load from storage. Each call returns a
        /// new list with one translated account per memento entry, in the same order.
        /// </summary>
        public List<ICIdTraderAccount> ReadAccounts()
        {
            return _cidTraderAccountsMemento.TraderAccounts.Select(_cIdTraderAccountMementoTranslator.Translate).ToList();
        }

        /// <summary>
        /// Replaces the whole list rather than merging, so an empty input clears the stored
        /// accounts. The save call's task is not awaited, so this method returns before saving
        /// completes.
        /// </summary>
        public void WriteAccounts(IEnumerable<ICIdTraderAccount> accounts)
        {
            _cidTraderAccountsMemento.TraderAccounts = accounts.Select(_cIdTraderAccountMementoTranslator.Translate).ToList();
            // Saved at once, as the desired account id is: the next start looks that id up in this list.
            _persistenceService.SaveMementoByTypeAsync(typeof(CidTraderAccountsMemento));
        }
    }
}
