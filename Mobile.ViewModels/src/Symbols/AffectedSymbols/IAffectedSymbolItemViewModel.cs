/*
 * Disposable item that exposes the read-only name of one affected symbol.
 */
using System;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    public interface IAffectedSymbolItemViewModel : IDisposable
    {
        string SymbolName { get; }
    }
}
