/*
 * Disposable pair of title and value text with an OnUpdated hook.
 */
using System;

namespace Mobile.ViewModels.Symbols
{
    public interface ISymbolFuturesSettingsValueViewModel : IDisposable
    {
        string Value { get; }
        string Title { get; }
        void OnUpdated();
    }
}
