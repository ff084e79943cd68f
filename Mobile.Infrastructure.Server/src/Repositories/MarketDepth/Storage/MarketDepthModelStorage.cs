/*
 * Keeps market depth in two separate per-quote-type storages, one for bids and one for asks, each
 * ordered by the comparer for its side. The storage is created at application startup. An incoming
 * proto depth event is translated twice, once per side, and each domain event is applied to the
 * matching storage. Reads are routed by quote type, ClearMarketDepthForSymbolId empties both
 * sides' models for one symbol, and Clear drops every model on both sides.
 */
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
	[Export(
		InstanceKind.SingleInstancePerApplicationCreatedAtStartup,
		typeof(IMarketDepthModelStorage))]
	public class MarketDepthModelStorage : IMarketDepthModelStorage
	{
		private readonly IMarketDepthModelPerQuoteTypeStorage _askModelPerQuoteTypeStorage;
		private readonly IMarketDepthModelPerQuoteTypeStorage _bidModelPerQuoteTypeStorage;
		private readonly IDepthEventTranslator _depthEventTranslator;

		public MarketDepthModelStorage(
			IMarketDepthModelPerQuoteTypeStorageFactory marketDepthModelPerQuoteTypeStorageFactory,
			IDepthEventTranslator depthEventTranslator,
			IMarketDepthPricesComparerFactory marketDepthPricesComparerFactory)
		{
			_depthEventTranslator = depthEventTranslator;
			// Each storage gets its own side's comparer: asks are ordered ascending and bids
			// descending, as set in MarketDepthPricesComparerFactory.
			var bidPricesComparer = marketDepthPricesComparerFactory.Create(MarketDepthQuoteType.Bid);
			var askPricesComparer = marketDepthPricesComparerFactory.Create(MarketDepthQuoteType.Ask);
			_bidModelPerQuoteTypeStorage = marketDepthModelPerQuoteTypeStorageFactory.Create(bidPricesComparer);
			_askModelPerQuoteTypeStorage = marketDepthModelPerQuoteTypeStorageFactory.Create(askPricesComparer);
		}

		public IMarketDepthModel GetMarketDepthForSymbol(ISymbol symbol, MarketDepthQuoteType marketDepthQuoteType)
		{
			// Any value other than Ask is served from the bid storage.
			if (marketDepthQuoteType == MarketDepthQuoteType.Ask)
			{
				return _askModelPerQuoteTypeStorage.GetModelForSymbol(symbol);
			}
			return _bidModelPerQuoteTypeStorage.GetModelForSymbol(symbol);
		}

		public void ClearMarketDepthForSymbolId(long symbolId)
		{
			// Symbols with no model on a side are skipped there, so clearing never creates models.
			_bidModelPerQuoteTypeStorage.ClearModelForSymbol(symbolId);
			_askModelPerQuoteTypeStorage.ClearModelForSymbol(symbolId);
		}

		public void UpdateMarketDepth(ISymbol symbolModel, ProtoDepthEvent protoDepthEvent)
		{
			// The same proto event goes to the translator once per side, with the quote type
			// selecting that side's data.
			var askDepthEvent = _depthEventTranslator.ToDomain(protoDepthEvent, MarketDepthQuoteType.Ask);
			var bidDepthEvent = _depthEventTranslator.ToDomain(protoDepthEvent, MarketDepthQuoteType.Bid);
			_askModelPerQuoteTypeStorage.UpdateMarketDepth(symbolModel, askDepthEvent);
			_bidModelPerQuoteTypeStorage.UpdateMarketDepth(symbolModel, bidDepthEvent);
		}

		public void Clear()
		{
			_askModelPerQuoteTypeStorage.Clear();
			_bidModelPerQuoteTypeStorage.Clear();
		}

		/// <summary>
		/// Gives the same result as GetMarketDepthForSymbol with Bid.
		/// </summary>
		public IMarketDepthModel GetBidMarketDepthForSymbol(ISymbol symbol)
		{
			return _bidModelPerQuoteTypeStorage.GetModelForSymbol(symbol);
		}

		public IMarketDepthModel GetAskMarketDepthForSymbol(ISymbol symbol)
		{
			return _askModelPerQuoteTypeStorage.GetModelForSymbol(symbol);
		}
	}
}
