/*
 * Loads symbol info for registered symbols on request. Load sends one message listing the symbols
 * that still lack info. A subscription set up in the constructor handles the
 * LoadedSymbolInfosDataMessage reply and writes a SmallSymbolInfo into each named symbol in the
 * shared storage. Dispose removes that subscription.
 */
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.Messages.SymbolsApi;
using Mobile.Indicators.SymbolsAPI;
using System;
using System.Linq;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    /// <inheritdoc cref="ISmallSymbolInfoController"/>
    public class SmallSymbolInfoController : ISmallSymbolInfoController
    {
        #region Fields

        private readonly IMessageExchanger _messageHandlingStrategy;
        private readonly ISmallSymbolStorage _symbolStorage;

        #endregion

        #region Constructor

        public SmallSymbolInfoController(ISmallSymbolStorage symbolStorage, IMessageExchanger messageHandlingStrategy)
        {
            _symbolStorage = symbolStorage;
            _messageHandlingStrategy = messageHandlingStrategy;
            _messageHandlingStrategy.Subscribe<LoadedSymbolInfosDataMessage>(OnLoadSymbolSettings);
        }

        #endregion

        #region Implementation of ISmallSymbolInfoController

        /// <summary>
        /// Unregistered names and symbols that already have Info are dropped silently. For
        /// Load("A", "B"), with A registered and lacking Info and B unregistered, one message is
        /// sent for ["A"]. Repeated names are not collapsed, and no message is sent when nothing
        /// remains.
        /// </summary>
        public void Load(params string[] symbolNames)
        {
            var symbolNamesToLoad = symbolNames.Select(_symbolStorage.FindByName)
                                               .Where(symbol => symbol != null && symbol.Info == null)
                                               .Select(symbol => symbol.Name)
                                               .ToArray();

            if (symbolNamesToLoad.Length > 0)
            {
                _messageHandlingStrategy.SendMessageWithResponse<LoadSymbolInfosMessage, LoadedSymbolInfosDataMessage>(
                    new LoadSymbolInfosMessage { SymbolNames = symbolNamesToLoad }, null);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// GetByName throws when the reply contains a name that is not registered, and the loop
        /// stops at that entry. Entries before it have already been assigned.
        /// </summary>
        private void OnLoadSymbolSettings(LoadedSymbolInfosDataMessage message)
        {
            foreach (var symbolInfoData in message.SymbolInfos)
            {
                _symbolStorage.GetByName(symbolInfoData.Name).Info = Translate(symbolInfoData);
            }
        }

        /// <summary>
        /// Copies only the name, pip size and digits into the record that SmallSymbol.Info exposes.
        /// </summary>
        private SymbolInfo Translate(SymbolInfoData infoData)
        {
            return new SmallSymbolInfo(
                infoData.Name,
                infoData.PipSize,
                infoData.Digits);
        }

        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Removes the reply handler. Replies arriving after this point no longer update symbols.
        /// </summary>
        public void Dispose()
        {
            _messageHandlingStrategy.Unsubscribe<LoadedSymbolInfosDataMessage>(OnLoadSymbolSettings);
        }

        #endregion
    }
}
