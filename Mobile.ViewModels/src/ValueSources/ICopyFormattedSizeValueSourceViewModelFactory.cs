/*
 * Creates a thread-safe text view model of a size for an ICIdSymbolInfo symbol.
 */
using Mobile.Domain.Sizes;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.ValueSources
{
    public interface ICopyFormattedSizeValueSourceViewModelFactory
    {
        IThreadSafeValueSourceViewModel<string> Create(ICIdSymbolInfo symbol, Size size);
    }
}
