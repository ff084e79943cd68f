using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Symbols.SymbolStatus.Factories
{
    public interface ISymbolStatusValueSourceFactory
    {
        IValueSourcePerDependency<ISymbolStatus> CreateValueSource(ISymbol symbol);

        /// <summary>The status of a symbol that is not available: always Offline.</summary>
        IValueSourcePerDependency<ISymbolStatus> CreateAbsentConstantValueSource();
    }
}
