/*
 * Disposable value source of an ISymbolStatus; it is a plain value source, not a per-dependency
 * one.
 */
using System;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Symbols.Status
{
    public interface ISymbolStatusValueSource : IValueSource<ISymbolStatus>, IDisposable
    {
    }
}
