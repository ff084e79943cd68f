/*
 * Keeps the registered symbols in a dictionary keyed by name, using the default case-sensitive
 * string comparison. Symbols are created through the injected factory. Lookup comes in two forms:
 * FindByName returns null for a missing name, while GetByName throws. The info and subscription
 * controllers read and update the symbols held here.
 */
using System;
using System.Collections.Generic;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    /// <inheritdoc cref="ISmallSymbolStorage"/>
    public class SmallSymbolStorage : ISmallSymbolStorage
    {
        #region Fields

        private readonly Dictionary<string, ISmallSymbol> _internalSymbolsByName;
        private readonly ISmallSymbolFactory _smallSymbolFactory;

        #endregion

        #region Constructor

        public SmallSymbolStorage(ISmallSymbolFactory smallSymbolFactory)
        {
            _internalSymbolsByName = new Dictionary<string, ISmallSymbol>();
            _smallSymbolFactory = smallSymbolFactory;
        }

        #endregion
        
        /// <inheritdoc />
        public ISmallSymbol GetByName(string symbolName)
        {
            var smallSymbol = FindByName(symbolName);

            if (smallSymbol == null)
            {
                // Throws a plain Exception naming the symbol. Callers such as the reply handlers
                // stop at the first unknown name.
                throw new Exception($"Symbol \"{symbolName}\" not found.");
            }

            return smallSymbol;
        }

        /// <inheritdoc />
        public ISmallSymbol FindByName(string symbolName)
        {
            // A null name makes TryGetValue throw ArgumentNullException instead of returning null.
            return _internalSymbolsByName.TryGetValue(symbolName, out var symbol) ? symbol : null;
        }

        /// <inheritdoc />
        public ISmallSymbol Register(string symbolName)
        {
            var symbol = _smallSymbolFactory.Create(symbolName);
            // The key is the created symbol's Name, not the argument. Add throws ArgumentException
            // if that name is already registered.
            _internalSymbolsByName.Add(symbol.Name, symbol);
            return symbol;
        }

        /// <inheritdoc />
        public void RegisterList(string[] symbolNames)
        {
            // Names already present are skipped. A name repeated within the array is registered
            // once, because the first occurrence adds it before the second is checked.
            foreach (var symbolName in symbolNames)
            {
                if (!_internalSymbolsByName.ContainsKey(symbolName))
                {
                    Register(symbolName);
                }
            }
        }

        /// <inheritdoc />
        public bool Exists(string symbolName)
        {
            return _internalSymbolsByName.ContainsKey(symbolName);
        }
    }
}
