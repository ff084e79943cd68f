/*
 * Creates count-and-volume value sources for a given symbol and trade side. It passes in the
 * shared position repository and size formatter, and it looks up the trading-mode settings for the
 * symbol's asset class.
 */
using Core.Tools.Annotations;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Symbols.Info.Providers.Positions
{
	[Export(InstanceKind.SingleInstancePerApplication, typeof(IPositionsCountWithVolumeValueSourceFactory))]
	public class PositionsCountWithVolumeValueSourceFactory : IPositionsCountWithVolumeValueSourceFactory
	{
		private readonly IAssetClassSettingsService _assetClassSettingsService;
		private readonly IPositionRepository _positionRepository;
		private readonly ISizeFormatter _sizeFormatter;

		public PositionsCountWithVolumeValueSourceFactory(
			[NotNull]
			IAssetClassSettingsService assetClassSettingsService,
			[NotNull]
			IPositionRepository positionRepository,
			[NotNull]
			ISizeFormatter sizeFormatter)
		{
			_assetClassSettingsService = assetClassSettingsService;
			_positionRepository = positionRepository;
			_sizeFormatter = sizeFormatter;
		}

		public IPositionsCountWithVolumeValueSource Create(
			ISymbolContext symbolContext,
			TradeSide tradeSide)
		{
			// The settings are resolved from the symbol's asset class at the moment of creation.
			// Each call returns a new source, and the caller must dispose it to detach its
			// listeners.
			return new PositionsCountWithVolumeValueSource(
				_assetClassSettingsService.GetSettings(symbolContext.Value.AssetClass),
				_positionRepository,
				symbolContext,
				tradeSide,
				_sizeFormatter
			);
		}
	}
}
