/*
 * Exposes the current symbol context and raises a parameterless event when it changes.
 */
using System;

using Mobile.Domain.Context;

namespace Mobile.ViewModels.Services.CurrentSymbol
{
    public interface ICurrentSymbolContextService
    {
        ISymbolContext CurrentSymbolContext { get; }

        event Action SymbolContextChanged;
    }
}
