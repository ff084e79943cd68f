/*
 * Creates the set of property providers for a symbol context as a sequence.
 */
using Mobile.Domain.Context;
using System.Collections.Generic;

namespace Mobile.ViewModels.Symbols.Info.Providers.Factories
{
    public interface ISymbolInfoProvidersFactory
    {
        IEnumerable<ISymbolPropertiesProvider> Create(ISymbolContext symbolContext);
    }
}
