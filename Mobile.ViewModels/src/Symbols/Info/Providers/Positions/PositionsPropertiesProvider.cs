/*
 * Provides two symbol-information rows, buy positions and sell positions. Each pairs a localized
 * constant header with a value source that keeps that side's count and volume up to date. This
 * provider subscribes to no events itself; the value sources refresh their own text.
 */
using Core.Tools.Annotations;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Symbols.Info.Providers.Positions
{
	[Export(InstanceKind.SingleInstancePerDependency, typeof(IPositionsPropertiesProvider))]
	public class PositionsPropertiesProvider : SymbolPropertiesProviderBase, IPositionsPropertiesProvider
	{
		private readonly IPositionsCountWithVolumeValueSourceFactory _positionsCountWithVolumeValueSourceFactory;
		private readonly ISymbolPropertyViewModelFactory _symbolPropertyViewModelFactory;

		public PositionsPropertiesProvider(
			[NotNull]
			ISymbolContext symbolContext,
			[NotNull]
			IPositionsCountWithVolumeValueSourceFactory positionsCountWithVolumeValueSourceFactory,
			[NotNull]
			ISymbolPropertyViewModelFactory symbolPropertyViewModelFactory,
			[NotNull]
			ICurrentCultureService currentCultureService)
			: base(symbolContext, currentCultureService)
		{
			_positionsCountWithVolumeValueSourceFactory = positionsCountWithVolumeValueSourceFactory;
			_symbolPropertyViewModelFactory = symbolPropertyViewModelFactory;
			// The rows are built once, here. Their values change through their own sources, so
			// nothing in this class triggers a rebuild.
			UpdateProperties();
		}

		protected override IEnumerable<ISymbolPropertyViewModel> CreateProperties()
		{
			// Each enumeration of this sequence asks the factory for two new value sources, one
			// per side.
			var buyPositionsCountValueSource = _positionsCountWithVolumeValueSourceFactory.Create(SymbolContext, TradeSide.Buy);
			var sellPositionsCountValueSource = _positionsCountWithVolumeValueSourceFactory.Create(SymbolContext, TradeSide.Sell);

			yield return _symbolPropertyViewModelFactory.Create(
				new ConstantValueSource<string>(MobileStrings.BuyPositions),
				buyPositionsCountValueSource
			);
			yield return _symbolPropertyViewModelFactory.Create(
				new ConstantValueSource<string>(MobileStrings.SellPositions),
				sellPositionsCountValueSource
			);
		}
	}
}
