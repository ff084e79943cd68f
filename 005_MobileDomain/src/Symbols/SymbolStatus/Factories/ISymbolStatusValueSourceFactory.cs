using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Symbols.SymbolStatus.Factories
{
    public interface ISymbolStatusValueSourceFactory
    {
        IValueSourcePerDependency<ISymbolStatus> CreateValueSource(ISymbol symbol);
    }
}
