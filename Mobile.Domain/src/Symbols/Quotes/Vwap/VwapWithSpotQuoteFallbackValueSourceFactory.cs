/*
 * Builds value sources that give the average price of filling a volume from one side of a symbol's
 * market depth, and the spot ask or bid when that can't be done. The factory takes the side's
 * depth model from the repository, opens a depth subscription by symbol id, and asks for a volume
 * source built from the size. The value source owns the subscription and the volume source. It
 * invalidates itself on quote changes, on depth updates and clears, and on volume changes. Dispose
 * detaches those handlers before releasing what it owns.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Symbols.Quotes.Vwap
{
	[Export(InstanceKind.UniqueInstance, typeof(IVwapWithSpotQuoteFallbackValueSourceFactory))]
	public class VwapWithSpotQuoteFallbackValueSourceFactory : IVwapWithSpotQuoteFallbackValueSourceFactory
	{
		private readonly IMarketDepthRepository _marketDepthRepository;
		private readonly IMarketDepthSubscriptionManager _marketDepthSubscriptionManager;
		private readonly IConvertSizeToVolumeValueSourceFactory _convertSizeToVolumeValueSourceFactory;

		public VwapWithSpotQuoteFallbackValueSourceFactory(IMarketDepthRepository marketDepthRepository,
			IMarketDepthSubscriptionManager marketDepthSubscriptionManager,
			IConvertSizeToVolumeValueSourceFactory convertSizeToVolumeValueSourceFactory)
		{
			_marketDepthRepository = marketDepthRepository;
			_marketDepthSubscriptionManager = marketDepthSubscriptionManager;
			_convertSizeToVolumeValueSourceFactory = convertSizeToVolumeValueSourceFactory;
		}

		/// <summary>
		/// Each call opens its own depth subscription and volume source, and disposing the returned
		/// source releases both.
		/// </summary>
		public IValueSourcePerDependency<Quote?> CreateWithLiveSubscription(ISymbol symbol, Size size, MarketDepthQuoteType marketDepthQuoteType)
		{
			return new VwapWithSpotQuoteFallbackValueSource(symbol, marketDepthQuoteType,
				_marketDepthRepository.GetMarketDepthForSymbol(symbol, marketDepthQuoteType),
				_marketDepthSubscriptionManager.Subscribe(symbol.Id),
				_convertSizeToVolumeValueSourceFactory.Create(symbol, size));
		}

		private class VwapWithSpotQuoteFallbackValueSource : ValueSourcePerDependency<Quote?>
		{
			private readonly ISymbol _symbol;
			private readonly MarketDepthQuoteType _quoteType;
			private readonly IMarketDepthModel _marketDepthModel;
			private readonly ISubscription _subscription;
			private readonly IValueSourcePerDependency<decimal?> _volume;

			public VwapWithSpotQuoteFallbackValueSource(ISymbol symbol, MarketDepthQuoteType quoteType, IMarketDepthModel marketDepthModel,
				ISubscription subscription, IValueSourcePerDependency<decimal?> volume)
			{
				_symbol = symbol;
				_quoteType = quoteType;
				_marketDepthModel = marketDepthModel;
				_subscription = subscription;
				_volume = volume;
				_symbol.QuotesChanged += OnQuotesChanged;
				_marketDepthModel.MarketDepthUpdated += Invalidate;
				_marketDepthModel.MarketDepthCleared += Invalidate;
				_volume.Invalidated += Invalidate;
			}

			private void OnQuotesChanged(QuoteType quoteType)
			{
				Invalidate();
			}

			protected override Quote? CalculateValue()
			{
				// Spot is the result of every fallback exit below, and it may itself be null.
				Quote? spot = _quoteType == MarketDepthQuoteType.Ask ? _symbol.Ask : _symbol.Bid;
				decimal? volume = _volume.Value;
				// A null, zero or negative volume, or depth with no items, leaves nothing to walk.
				if (volume == null || volume <= 0 || _marketDepthModel.MarketDepthItems == null)
					return spot;

				// Levels are walked best price first until the volume is filled; unfilled depth falls back to spot.
				var levels = _marketDepthModel.MarketDepthItems.ToList();
				// Ask levels are sorted by ascending price and bid levels by descending price.
				levels.Sort((a, b) => _quoteType == MarketDepthQuoteType.Ask
					? a.Price.Value.CompareTo(b.Price.Value) : b.Price.Value.CompareTo(a.Price.Value));
				decimal remaining = volume.Value, amount = 0;
				foreach (var level in levels)
				{
					// Example: a volume of 3 over ask levels of 2 at 1.10 and 5 at 1.11 takes 2
					// and then 1. That gives (2.20 + 1.11) / 3 ≈ 1.1033, using the second level's
					// DigitsInfo.
					decimal taken = level.Volume < remaining ? level.Volume : remaining;
					amount += taken * level.Price.Value;
					remaining -= taken;
					if (remaining == 0)
						return new Quote(level.Price.DigitsInfo, amount / volume.Value);
				}
				return spot;
			}

			public override void Dispose()
			{
				_symbol.QuotesChanged -= OnQuotesChanged;
				_marketDepthModel.MarketDepthUpdated -= Invalidate;
				_marketDepthModel.MarketDepthCleared -= Invalidate;
				_volume.Invalidated -= Invalidate;
				// Detaching first keeps any event raised during these disposals from reaching
				// Invalidate.
				_volume.Dispose();
				_subscription.Unsubscribe();
				base.Dispose();
			}
		}
	}
}
