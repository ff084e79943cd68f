/*
 * Builds a property view model from two per-dependency nullable string sources, header first and
 * then value.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolPropertyViewModelFactory
    {
        ISymbolPropertyViewModel Create(IValueSourcePerDependency<string?> headerSource, IValueSourcePerDependency<string?> valueSource);
    }
}
