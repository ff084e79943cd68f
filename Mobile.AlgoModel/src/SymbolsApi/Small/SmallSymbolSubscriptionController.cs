/*
 * Tracks which registered symbols are subscribed to quotes. Subscribe sends one update request for
 * the eligible symbols. Two handlers registered in the constructor set IsSubscribed: one for the
 * subscription update reply and one for any quote change. The controller shares its storage with
 * the info controller, and a symbol needs Info before it can be subscribed. Dispose removes both
 * handlers.
 */
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.Messages.SymbolsApi;
using System;
using System.Linq;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    /// <inheritdoc cref="ISmallSymbolSubscriptionController"/>
    public class SmallSymbolSubscriptionController : ISmallSymbolSubscriptionController
    {
        #region Fields

        private readonly IMessageExchanger _messageHandlingStrategy;
        private readonly ISmallSymbolStorage _symbolStorage;

        #endregion

        #region Constructor

        public SmallSymbolSubscriptionController(
            ISmallSymbolStorage symbolStorage, IMessageExchanger messageHandlingStrategy)
        {
            _messageHandlingStrategy = messageHandlingStrategy;
            _symbolStorage = symbolStorage;

            _messageHandlingStrategy.Subscribe<UpdatedSymbolSubscriptionsDataMessage>(OnSubscriptionsUpdated);
            _messageHandlingStrategy.Subscribe<ChangedSymbolQuotesDataMessage>(OnSymbolQuotesChanged);
        }

        #endregion

        #region Implementation of ISmallSymbolSubscriptionController

        /// <inheritdoc />
        public void Subscribe(params ISmallSymbol[] symbols)
        {
            // A symbol qualifies only if it is non-null, its Info has already been loaded and it
            // is not yet subscribed. A symbol whose info has not arrived is skipped and is not
            // retried later.
            var symbolNameToLoad = symbols.Where(symbol => symbol?.Info != null && !symbol.IsSubscribed)
                                          .Select(symbol => symbol.Name)
                                          .ToArray();

            // No request is sent when no symbol qualifies. Two calls made before the reply arrives
            // can therefore both request the same symbol.
            if (symbolNameToLoad.Length > 0)
            {
                _messageHandlingStrategy.SendMessageWithResponse<UpdateSymbolSubscriptionsMessage,
                    UpdatedSymbolSubscriptionsDataMessage>(new UpdateSymbolSubscriptionsMessage(symbolNameToLoad),
                                                           null);
            }
        }

        #endregion

        #region Metodos

        private void OnSymbolQuotesChanged(ChangedSymbolQuotesDataMessage message)
        {
            // Any quote for a symbol also marks it subscribed. A quote for an unregistered symbol
            // is ignored.
            var symbol = _symbolStorage.FindByName(message.SymbolQuote.SymbolName);
            if (symbol != null)
            {
                symbol.IsSubscribed = true;
            }
        }

        private void OnSubscriptionsUpdated(UpdatedSymbolSubscriptionsDataMessage message)
        {
            // Every symbol in the reply is marked subscribed. GetByName throws for an unregistered
            // name, and the loop stops there.
            foreach (var symbolQuote in message.SymbolQuotes)
            {
                _symbolStorage.GetByName(symbolQuote.SymbolName).IsSubscribed = true;
            }
        }

        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Both handlers are removed, so later replies and quotes no longer change IsSubscribed.
        /// </summary>
        public void Dispose()
        {
            _messageHandlingStrategy.Unsubscribe<UpdatedSymbolSubscriptionsDataMessage>(OnSubscriptionsUpdated);
            _messageHandlingStrategy.Unsubscribe<ChangedSymbolQuotesDataMessage>(OnSymbolQuotesChanged);
        }

        #endregion
    }
}
