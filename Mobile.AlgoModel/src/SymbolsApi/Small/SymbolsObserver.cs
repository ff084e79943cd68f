/*
 * Turns every ChangedSymbolQuotesDataMessage from the dispatcher into a QuotesUpdated event that
 * carries the quoted symbol's name. The subscription is made in the constructor and lasts for the
 * observer's lifetime.
 */
using Core.Tools.Extensions;
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.Messages.SymbolsApi;
using System;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    /// <inheritdoc />
    public class SymbolsObserver : ISymbolsObserver
    {
        public SymbolsObserver(IMessageDispatcher messageDispatcher)
        {
            messageDispatcher.Subscribe<ChangedSymbolQuotesDataMessage>(OnUpdateBidAskMessage);
        }

        #region Events

        /// <inheritdoc />
        public event Action<string> QuotesUpdated;

        #endregion

        private void OnUpdateBidAskMessage(ChangedSymbolQuotesDataMessage message)
        {
            QuotesUpdated.Raise(message.SymbolQuote.SymbolName);
        }
    }
}
