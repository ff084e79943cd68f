/*
 * Builds the symbol property providers for one symbol by having each factory in the configuration
 * create one for the given context.
 */
using Core.Tools.Annotations;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols.Info.Providers.Factories
{
	[Export(InstanceKind.SingleInstancePerApplication, typeof(ISymbolInfoProvidersFactory))]
	public class SymbolInfoProvidersFactory : ISymbolInfoProvidersFactory
	{
		private readonly ISymbolInfoProvidersFactoryConfiguration _configuration;

		public SymbolInfoProvidersFactory([NotNull] ISymbolInfoProvidersFactoryConfiguration configuration)
		{
			_configuration = configuration;
		}

		public IEnumerable<ISymbolPropertiesProvider> Create(ISymbolContext symbolContext)
		{
			// ToArray runs every factory once, right now, so enumerating the result again does not
			// create new providers.
			return _configuration.AllFactories.Select(factory => factory.Create(symbolContext)).ToArray();
		}
	}
}
