using System;

namespace Mobile.Domain.Symbols.SymbolStatus
{
    /// <summary>
    /// A fixed status, for a symbol that is not (yet) known.
    /// </summary>
    public class EmptySymbolStatus : ISymbolStatus
    {
        public EmptySymbolStatus(SymbolState symbolState)
        {
            SymbolState = symbolState;
        }

        public SymbolState SymbolState { get; }
    }
}
