/*
 * Supplies every factory that turns a symbol context into a property provider.
 */
using Core.Container;
using Mobile.Domain.Context;
using System.Collections.Generic;

namespace Mobile.ViewModels.Symbols.Info.Providers.Factories
{
    public interface ISymbolInfoProvidersFactoryConfiguration
    {
        IEnumerable<IFactory<ISymbolContext, ISymbolPropertiesProvider>> AllFactories { get; }
    }
}
