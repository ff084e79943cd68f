/*
 * Disposable holiday entry with a Name and a per-second hook.
 */
using System;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolHolidayViewModel : IDisposable
    {
        string Name { get; }
        void OnSecondPassed();
    }
}
