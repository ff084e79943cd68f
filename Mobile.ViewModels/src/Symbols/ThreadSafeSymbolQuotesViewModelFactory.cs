/*
 * Creates a new thread-safe quotes view model for a symbol on each call. The factory is exported
 * under both factory interfaces, so either interface resolves to this implementation.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Symbols
{
    [Export(typeof(IThreadSafeSymbolQuotesViewModelFactory), typeof(IMobileSymbolQuotesViewModelFactory))]
    public sealed class ThreadSafeSymbolQuotesViewModelFactory : IThreadSafeSymbolQuotesViewModelFactory, IMobileSymbolQuotesViewModelFactory
    {
        #region IThreadSafeSymbolQuotesViewModelFactory Members
        public IMobileSymbolQuotesViewModel Create(ISymbol symbol)
        {
            return new ThreadSafeSymbolQuotesViewModel(symbol);
        }
        #endregion
    }
}
