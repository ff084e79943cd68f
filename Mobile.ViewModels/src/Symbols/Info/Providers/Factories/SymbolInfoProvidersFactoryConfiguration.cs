/*
 * Collects the six per-symbol provider factories that the container injects and hands them, as one
 * sequence, to SymbolInfoProvidersFactory, which calls each with a symbol context to build the
 * info screen's providers. The class stores factories only, so it creates no providers itself and
 * holds no per-symbol state.
 */
using Core.Tools.Annotations;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Symbols.Info.Providers.Base;
using Mobile.ViewModels.Symbols.Info.Providers.Fix;
using Mobile.ViewModels.Symbols.Info.Providers.Positions;
using Mobile.ViewModels.Symbols.Info.Providers.Size;
using Mobile.ViewModels.Symbols.Info.Providers.Swap;

namespace Mobile.ViewModels.Symbols.Info.Providers.Factories
{
	/// <summary>
	/// A single instance serves every symbol screen, which works because only factories are kept
	/// here and each per-symbol provider is built later by SymbolInfoProvidersFactory.Create.
	/// </summary>
	[Export(InstanceKind.SingleInstancePerApplication, typeof(ISymbolInfoProvidersFactoryConfiguration))]
	public class SymbolInfoProvidersFactoryConfiguration : ISymbolInfoProvidersFactoryConfiguration
	{
		private readonly IFactory<ISymbolContext, IBasePropertiesProvider> _basePropertiesProviderFactory;
		private readonly IFactory<ISymbolContext, IPositionsPropertiesProvider> _positionsPropertiesProviderFactory;
		/// <summary>
		/// This field holds a factory like the others, even though its name lacks the Factory
		/// suffix.
		/// </summary>
		private readonly IFactory<ISymbolContext, IStopLossTakeProfitPropertiesProvider> _stopLossTakeProfitPropertiesProvider;
		private readonly IFactory<ISymbolContext, ISwapPropertiesProvider> _swapPropertiesProviderFactory;
		private readonly IFactory<ISymbolContext, ISymbolFixPropertiesProvider> _symbolFixPropertiesProviderFactory;
		private readonly IFactory<ISymbolContext, ISymbolSizePropertiesProvider> _symbolSizePropertiesProviderFactory;

		public SymbolInfoProvidersFactoryConfiguration(
			[NotNull] IFactory<ISymbolContext, IBasePropertiesProvider> basePropertiesProviderFactory,
			[NotNull] IFactory<ISymbolContext, ISymbolSizePropertiesProvider> symbolSizePropertiesProviderFactory,
			[NotNull] IFactory<ISymbolContext, ISwapPropertiesProvider> swapPropertiesProviderFactory,
			[NotNull] IFactory<ISymbolContext, IPositionsPropertiesProvider> positionsPropertiesProviderFactory,
			[NotNull] IFactory<ISymbolContext, ISymbolFixPropertiesProvider> symbolFixPropertiesProviderFactory,
			[NotNull] IFactory<ISymbolContext, IStopLossTakeProfitPropertiesProvider> stopLossTakeProfitPropertiesProvider)
		{
			_basePropertiesProviderFactory = basePropertiesProviderFactory;
			_symbolSizePropertiesProviderFactory = symbolSizePropertiesProviderFactory;
			_swapPropertiesProviderFactory = swapPropertiesProviderFactory;
			_positionsPropertiesProviderFactory = positionsPropertiesProviderFactory;
			_symbolFixPropertiesProviderFactory = symbolFixPropertiesProviderFactory;
			_stopLossTakeProfitPropertiesProvider = stopLossTakeProfitPropertiesProvider;
		}

		/// <summary>
		/// Providers are returned in this order, not the constructor's parameter order. Stop loss
		/// and take profit come between size and swap, and FIX is last.
		/// </summary>
		public IEnumerable<IFactory<ISymbolContext, ISymbolPropertiesProvider>> AllFactories
		{
			// The getter is an iterator, so each enumeration runs it again and yields the same six
			// factory instances, with nothing cached.
			get
			{
				// Each typed factory is yielded as a factory of ISymbolPropertiesProvider, which
				// compiles only because IFactory converts covariantly in its result type.
				yield return _basePropertiesProviderFactory;
				yield return _symbolSizePropertiesProviderFactory;
				yield return _stopLossTakeProfitPropertiesProvider;
				yield return _swapPropertiesProviderFactory;
				yield return _positionsPropertiesProviderFactory;
				yield return _symbolFixPropertiesProviderFactory;
			}
		}
	}
}
