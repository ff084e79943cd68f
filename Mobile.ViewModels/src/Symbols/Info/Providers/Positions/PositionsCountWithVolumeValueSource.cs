/*
 * Produces the display text for one symbol and one trade side: how many positions match, and their
 * combined volume converted to a size. The position-collection callback and the trading-mode
 * callback only call Invalidate; CalculateValue builds the text. The base is given
 * ThreadKind.Main, and Dispose removes both listeners.
 */
using Core.Tools.Annotations;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Symbols.Info.Providers.Positions
{
	public class PositionsCountWithVolumeValueSource
		: ValueSourcePerDependency<string>,
			IRepositoryItemsChangedEventListener,
			ITradingModeChangedListener,
			IPositionsCountWithVolumeValueSource
	{
		private readonly IAssetClassSettings _assetClassSettings;
		private readonly IPositionRepository _positionRepository;
		private readonly ISizeFormatter _sizeFormatter;
		private readonly ISymbolContext _symbolContext;
		private readonly TradeSide _tradeSide;

		public PositionsCountWithVolumeValueSource(
			[NotNull]
			IAssetClassSettings assetClassSettings,
			[NotNull]
			IPositionRepository positionRepository,
			[NotNull]
			ISymbolContext symbolContext,
			TradeSide tradeSide,
			[NotNull]
			ISizeFormatter sizeFormatter)
			: base(ThreadKind.Main)
		{
			_assetClassSettings = assetClassSettings;
			_positionRepository = positionRepository;
			_symbolContext = symbolContext;
			_tradeSide = tradeSide;
			_sizeFormatter = sizeFormatter;
			// Both registrations pass true and are undone in Dispose.
			_positionRepository.Positions.ChangedEvent.AddListener(this, true);
			_assetClassSettings.TradingModeChangedEvent.AddListener(this, true);
		}

		public void OnCollectionChanged()
		{
			Invalidate();
		}

		/// <summary>
		/// Any trading-mode change invalidates the text, whatever asset class it names.
		/// </summary>
		public void OnTradingModeChanged(IAssetClass assetClass)
		{
			Invalidate();
		}

		protected override string CalculateValue()
		{
			// Positions are matched against the context's current symbol with == and against this
			// side. The array is reused for both the count and the volume sum.
			IPosition[] positions = _positionRepository.Positions
				.Where(
					position =>
						position.Symbol == _symbolContext.Value &&
						position.TradeSide == _tradeSide
				)
				.ToArray();

			// Raw volumes are summed first and then converted with the symbol's lot size. With no
			// matching positions the sum is zero, so the text reads "0 (" plus the formatted zero
			// size plus ")".
			Domain.Sizes.Size volume = positions.Sum(position => position.Volume).FromVolumeToSize(_symbolContext.Value.LotSize);
			string volumeValue = _sizeFormatter.FormatWithLongVolume(volume, _symbolContext.Value);

			return $"{positions.Length} ({volumeValue})";
		}

		public override void Dispose()
		{
			base.Dispose();
			_assetClassSettings.TradingModeChangedEvent
				.RemoveListener(this);
			_positionRepository.Positions.ChangedEvent
				.RemoveListener(this);
		}
	}
}
