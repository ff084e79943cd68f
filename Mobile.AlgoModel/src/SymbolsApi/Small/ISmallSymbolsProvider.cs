/*
 * A symbols provider that can also load a base symbol by name and be disposed.
 */
using System;
using Mobile.Indicators.SymbolsAPI;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    public interface ISmallSymbolsProvider : ISymbolsProvider, IDisposable
    {
        ISmallSymbol LoadBaseSymbol(string symbolName);
    }
}
