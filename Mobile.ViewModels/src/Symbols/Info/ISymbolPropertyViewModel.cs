/*
 * Disposable pair of header and value, each a view model over a nullable string value source.
 */
using Mobile.ViewModels.ValueSources;
using System;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolPropertyViewModel : IDisposable
    {
        IValueSourceViewModel<string?> Header { get; }
        IValueSourceViewModel<string?> ValueSource { get; }
    }
}
