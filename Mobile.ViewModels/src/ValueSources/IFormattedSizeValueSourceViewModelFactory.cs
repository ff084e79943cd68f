/*
 * Creates a thread-safe view model holding a size formatted as text for the given symbol.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.ValueSources
{
    public interface IFormattedSizeValueSourceViewModelFactory
    {
        IThreadSafeValueSourceViewModel<string> Create(ISymbol symbol, Size size);
    }
}
