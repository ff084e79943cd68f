using System;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    public interface ISymbolsObserver
    {
        /// <summary>Raised with the name of a symbol whose quotes changed.</summary>
        event Action<string> QuotesUpdated;
    }
}
