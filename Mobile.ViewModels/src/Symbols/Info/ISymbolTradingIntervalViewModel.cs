/*
 * Disposable trading interval entry that exposes a comment string.
 */
using System;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolTradingIntervalViewModel : IDisposable
    {
        string Comment { get; }
    }
}
