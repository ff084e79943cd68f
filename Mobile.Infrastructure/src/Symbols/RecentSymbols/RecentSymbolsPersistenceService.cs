/*
 * Keeps a most-recent-first list of up to 20 symbols for each broker, stored under the broker name
 * in the current user's per-Pellaro memento. The active list follows the trading account's broker.
 * It is switched when the account info updates and when the base class reports a new memento for
 * the current user. Edits through Symbols or Add save the per-Pellaro memento type and raise
 * SymbolsUpdated, while switching lists only raises the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Initialization;
using Mobile.Domain.Symbols.RecentSymbols;

namespace Mobile.Infrastructure.Symbols.RecentSymbols
{
    [Export(typeof(IRecentSymbolsPersistenceService))]
    public class RecentSymbolsPersistenceService : PerPellaroPersistenceServiceBase<RecentSymbolsPerBrokerMemento>,
                                                   IRecentSymbolsPersistenceService
    {
        public const int RecentSymbolsLimit = 20;
        private readonly IPersistenceService _persistenceService;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private String _currentBrokerName;
        /// <summary>
        /// Starts as a detached empty list that belongs to no memento. Edits made before a broker
        /// name is known go here and are not stored under any broker.
        /// </summary>
        private RecentSymbolsMemento _currentMemento = new RecentSymbolsMemento();

        public RecentSymbolsPersistenceService(RecentSymbolsPerPellaroMemento recentSymbolsPerPellaroMemento,
                                               ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
                                               IMementoFactory mementoFactory,
                                               ITradingAccountInfoRepository tradingAccountInfoRepository,
                                               IPersistenceService persistenceService)
        : base(recentSymbolsPerPellaroMemento, cIdMainConnectionStatusProvider, mementoFactory)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _persistenceService = persistenceService;

            _tradingAccountInfoRepository.TradingAccountInfo.Updated += SetCurrentMemento;
            SetCurrentMemento();
        }

        public IReadOnlyCollection<String> Symbols
        {
            get => _currentMemento.Symbols;
            set
            {
                _currentMemento.Symbols.Clear();

                // Keeps only the first 20 items of the new value, in their given order.
                _currentMemento.Symbols.AddRange(value.Take(RecentSymbolsLimit));

                _persistenceService.SaveMementoByTypeAsync(typeof(RecentSymbolsPerPellaroMemento));
                SymbolsUpdated.Raise();
            }
        }

        public event Action SymbolsUpdated;

        public void Add(String symbol)
        {
            _currentMemento.Symbols.Remove(symbol);
            // An existing symbol moves to the front instead of being duplicated. If the list
            // already holds 20 symbols and a new one is added, it briefly holds 21 and the last
            // one is dropped.
            _currentMemento.Symbols.Insert(0, symbol);

            if (_currentMemento.Symbols.Count > RecentSymbolsLimit)
            {
                _currentMemento.Symbols.RemoveAt(RecentSymbolsLimit);
            }

            _persistenceService.SaveMementoByTypeAsync(typeof(RecentSymbolsPerPellaroMemento));
            SymbolsUpdated.Raise();
        }

        protected override void OnMementoForCurrentUserChanged()
        {
            // Clearing the name makes SetCurrentMemento reload even when the broker is the same,
            // because the new user's memento holds different items.
            _currentBrokerName = null;
            SetCurrentMemento();
        }

        private void SetCurrentMemento()
        {
            var newBrokerName = _tradingAccountInfoRepository?.TradingAccountInfo?.BrokerName;

            if (newBrokerName is null
                || newBrokerName == _currentBrokerName)
                return;

            _currentBrokerName = newBrokerName;

            // On a miss, TryGetValue sets _currentMemento to null, so a new memento is assigned
            // before anything reads it and is stored under the broker name.
            if (!MementoForCurrentUser.Items.TryGetValue(newBrokerName, out _currentMemento))
            {
                _currentMemento = new RecentSymbolsMemento();
                MementoForCurrentUser.Items.Add(newBrokerName, _currentMemento);
            }

            SymbolsUpdated.Raise();
        }
        public override void Dispose()
        {
            base.Dispose();

            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= SetCurrentMemento;
        }
    }
}
