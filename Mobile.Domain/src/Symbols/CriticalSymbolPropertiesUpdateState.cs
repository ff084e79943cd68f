using System;

namespace Mobile.Domain.Symbols
{
    /// <summary>Whether a symbol update changed a property that matters to open charts and orders.</summary>
    public class CriticalSymbolPropertiesUpdateState
    {
        public CriticalSymbolPropertiesUpdateState(bool hasChanges, string symbolName)
        {
            HasChanges = hasChanges;
            SymbolName = symbolName;
        }

        public bool HasChanges { get; }

        public string SymbolName { get; }
    }
}
