/*
 * Disposable observer that exposes three parameterless events: LotsChanged, UnitsChanged and
 * StakesChanged.
 */
using System;

namespace Mobile.ViewModels.Symbols
{
    public interface ISymbolContextSizeConstraintsObserver : IDisposable
    {
        event Action LotsChanged;
        event Action UnitsChanged;
        event Action StakesChanged;
    }
}
