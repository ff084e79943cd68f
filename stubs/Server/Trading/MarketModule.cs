// Stand-in server (stubs/Server/Trading): the market requests of the trading socket: symbols, asset classes, symbol
// categories, symbol details, spot and depth subscriptions, the current tick bar, trend bars, tick data, renko bricks, range
// bars, expected margin, the GSL schedule, price snapshots, symbol descriptions and dynamic leverage.
using System;
using System.Linq;
using Core.Protobuf.Server.Common;

namespace Server
{
    public sealed class MarketModule : IServerModule
    {
        private readonly ServerState _state;

        public MarketModule(ServerState state)
        {
            _state = state;
            // Made at start, so that other modules find it in the state (state.Get<Market>()).
            Market.Of(state);
        }

        private Market Market => Market.Of(_state);

        public void Register(Dispatcher dispatcher)
        {
            // The hub's price alerts check each quote.
            Market.Quote += (symbol, bid, ask) => _state.Get<AlertsModule>()?.CheckQuote(symbol.Name, bid, ask);
            dispatcher.On<ProtoSymbolsListReq>((connection, request, id) =>
            {
                var response = new ProtoSymbolsListRes();
                response.Symbol.AddRange(MarketData.Symbols.Select(MarketData.ToLightProto));
                connection.Send(response, id);
            });
            dispatcher.On<ProtoAssetClassListReq>((connection, request, id) =>
            {
                var response = new ProtoAssetClassListRes();
                response.AssetClass.AddRange(MarketData.AssetClasses);
                connection.Send(response, id);
            });
            dispatcher.On<ProtoSymbolCategoryListReq>((connection, request, id) =>
            {
                // One category for each asset class, under its id (ProtoSymbol.symbolCategoryId).
                var response = new ProtoSymbolCategoryListRes();
                response.SymbolCategory.AddRange(MarketData.AssetClasses.Select(assetClass => new ProtoSymbolCategory
                {
                    Id = assetClass.Id, AssetClassId = assetClass.Id, Name = assetClass.Name, SortingNumber = (int)assetClass.SortingNumber
                }));
                connection.Send(response, id);
            });
            dispatcher.On<ProtoSymbolByIdReq>((connection, request, id) =>
            {
                var response = new ProtoSymbolByIdRes();
                response.Symbol.AddRange(request.SymbolId.Select(MarketData.Symbol).Where(symbol => symbol != null).Select(MarketData.ToProto));
                connection.Send(response, id);
            });
            // Symbols asked for by name (the app's symbol-by-name loader) come back as the by-id response it reads.
            dispatcher.On<ProtoSymbolByNameReq>((connection, request, id) =>
            {
                var response = new ProtoSymbolByIdRes();
                response.Symbol.AddRange(MarketData.Symbols.Where(symbol => request.SymbolName.Contains(symbol.Name, StringComparer.OrdinalIgnoreCase)).Select(MarketData.ToProto));
                connection.Send(response, id);
            });
            dispatcher.On<ProtoSubscribeSpotQuotesReq>((connection, request, id) =>
            {
                var known = request.SymbolId.Where(symbolId => MarketData.Symbol(symbolId) != null).ToList();
                if (known.Count == 0)
                {
                    connection.SendError(id, OrderEngine.SymbolNotFound);
                    return;
                }
                Market.SubscribeSpots(connection, known);
                // The answer is the first symbol's current price; then every symbol's, so that a new subscriber
                // needn't wait for the next move.
                connection.Send(Market.CurrentSpotEvent(known[0]), id);
                foreach (var symbolId in known)
                    connection.Send(Market.CurrentSpotEvent(symbolId));
            });
            dispatcher.On<ProtoUnsubscribeSpotQuotesReq>((connection, request, id) =>
            {
                Market.UnsubscribeSpots(connection, request.SymbolId);
                connection.Send(new ProtoUnsubscribeSpotQuotesReq(), id);
            });
            dispatcher.On<ProtoSubscribeDepthQuotesReq>((connection, request, id) => Market.SubscribeDepth(connection, request.SymbolId));
            dispatcher.On<ProtoUnsubscribeDepthQuotesReq>((connection, request, id) => Market.UnsubscribeDepth(connection, request.SymbolId));
            dispatcher.On<ProtoCurrentTickbarReq>((connection, request, id) =>
            {
                if (MarketData.Symbol((long)request.SymbolId) == null)
                    connection.SendError(id, OrderEngine.SymbolNotFound);
                else
                    connection.Send(Market.CurrentTickBarEvent((long)request.SymbolId, (int)request.Period), id);
            });
            dispatcher.On<ProtoGetTickbarsReq>((connection, request, id) =>
            {
                if (MarketData.Symbol(request.SymbolId) == null)
                {
                    connection.SendError(id, OrderEngine.SymbolNotFound);
                    return;
                }
                var response = new ProtoGetTickbarsRes();
                response.Tickbar.AddRange(Market.TickBars(request.SymbolId, (int)request.Period, request.ToTimestamp, (int)request.Count));
                connection.Send(response, id);
            });
            dispatcher.On<ProtoTrendbarListReq>((connection, request, id) =>
            {
                var response = new ProtoTrendbarListRes { Type = request.Type };
                var bars = Market.TrendBars(request.SymbolId, request.Period, request.FromTimestamp, request.ToTimestamp);
                response.Trendbar.AddRange(request.Type == ProtoTrendbarType.HaTrendbarType ? HeikinAshi(bars) : bars);
                connection.Send(response, id);
            });
            dispatcher.On<ProtoGetTickDataReq>((connection, request, id) =>
            {
                if (MarketData.Symbol(request.SymbolId) == null)
                {
                    connection.SendError(id, OrderEngine.SymbolNotFound);
                    return;
                }
                // The market's ticks of the side asked for, oldest first: the first in full, each next one as its
                // difference (time and price) from the one before.
                var response = new ProtoGetTickDataRes();
                long lastMs = 0, lastPrice = 0;
                foreach (var (ms, price) in Market.Ticks(request.SymbolId, request.Type == Core.Protobuf.CId.Messages.ProtoQuoteType.Ask,
                             request.FromTimestamp, request.ToTimestamp))
                {
                    response.TickData.Add(new ProtoTickData { Timestamp = ms - lastMs, Tick = price - lastPrice });
                    (lastMs, lastPrice) = (ms, price);
                }
                connection.Send(response, id);
            });
            // Renko bricks and range bars of the bid, from the market's own price path.
            dispatcher.On<ProtoGetRenkoReq>((connection, request, id) =>
            {
                var symbol = MarketData.Symbol((long)request.SymbolId);
                if (symbol == null || request.Height == 0)
                {
                    connection.SendError(id, OrderEngine.SymbolNotFound);
                    return;
                }
                var (startMs, startPrice, bids) = Market.Renko(symbol.Id, request.Height * symbol.Pip, (long)request.ToTimestamp, (int)request.Count);
                var response = new ProtoGetRenkoRes { StartTimestamp = startMs, StartPrice = startPrice };
                response.Renkobid.AddRange(bids.Select(bid => new ProtoRenkoBid { Timestamp = bid.Ms, Price = bid.Bid }));
                connection.Send(response, id);
            });
            dispatcher.On<ProtoGetRangebarsReq>((connection, request, id) =>
            {
                var symbol = MarketData.Symbol(request.SymbolId);
                if (symbol == null || request.Range == 0)
                {
                    connection.SendError(id, OrderEngine.SymbolNotFound);
                    return;
                }
                var response = new ProtoGetRangebarsRes();
                response.Rangebar.AddRange(Market.RangeBars(symbol.Id, request.Range * symbol.Pip, request.ToTimestamp, (int)request.Count));
                connection.Send(response, id);
            });
            dispatcher.On<ProtoCalculateExpectedMarginReq>((connection, request, id) =>
            {
                var symbol = MarketData.Symbol(request.SymbolId);
                if (symbol == null || connection.Account == null)
                {
                    connection.SendError(id, OrderEngine.SymbolNotFound);
                    return;
                }
                var engine = OrderEngine.Of(_state);
                var (bid, ask) = Market.GetQuote(symbol.Id);
                var response = new ProtoCalculateExpectedMarginRes();
                foreach (var volume in request.Volume ?? new long[0])
                {
                    response.Margin.Add(new ProtoExpectedMargin
                    {
                        Volume = volume,
                        BuyMargin = engine.Margin(connection.Account, symbol, volume, ask),
                        SellMargin = engine.Margin(connection.Account, symbol, volume, bid)
                    });
                }
                connection.Send(response, id);
            });
            dispatcher.On<ProtoTraderGetGSLScheduleReq>((connection, request, id) =>
            {
                var schedule = new ProtoGSLSchedule { ScheduleId = (long)request.ScheduleId, Name = "Guaranteed stop loss" };
                // The charge multiplier grows towards the weekend (start times in seconds from Monday 00:00 UTC).
                schedule.Tiers.Add(new ProtoGSLScheduleTier { StartTime = 0, Multiplier = 100 });
                schedule.Tiers.Add(new ProtoGSLScheduleTier { StartTime = 4 * 86400 + 20 * 3600, Multiplier = 200 });
                connection.Send(new ProtoTraderGetGSLScheduleRes { Schedule = schedule }, id);
            });
            // Each deal's price snapshot has the deal's id (ProtoDeal.priceSnapshotId). The response message carries no
            // prices, so the answer says only that the server has the snapshot; an unknown one is refused.
            dispatcher.On<ProtoTraderGetPriceSnapshotReq>((connection, request, id) =>
            {
                if (connection.Account?.Deals.Any(deal => deal.Id == request.PriceSnapshotId) == true)
                    connection.Send(new ProtoTraderGetPriceSnapshotRes(), id);
                else
                    connection.SendError(id, "SNAPSHOT_NOT_FOUND", "No such price snapshot");
            });
            dispatcher.On<ProtoSymbolDescriptionReq>((connection, request, id) =>
            {
                var symbol = MarketData.Symbol(request.SymbolId);
                var response = new ProtoSymbolDescriptionRes { SymbolId = request.SymbolId };
                if (symbol != null)
                    response.DescriptionHtml = symbol.DescriptionHtml ?? $"<p>{symbol.Description}</p>";
                connection.Send(response, id);
            });
            dispatcher.On<ProtoDynamicLeverageReq>((connection, request, id) =>
            {
                var response = new ProtoDynamicLeverageRes { SymbolId = request.SymbolId };
                foreach (var (volume, leverage) in MarketData.Symbol(request.SymbolId)?.LeverageTiers ?? new (long, int)[0])
                    response.Tier.Add(new ProtoDynamicLeverageTier { Volume = volume, Leverage = leverage });
                connection.Send(response, id);
            });
        }

        /// <summary>Heikin-Ashi bars from plain ones: the close is the mean of open, high, low and close; the open the
        /// mean of the previous bar's open and close.</summary>
        private static System.Collections.Generic.IEnumerable<ProtoTrendbar> HeikinAshi(System.Collections.Generic.List<ProtoTrendbar> bars)
        {
            long previousOpen = 0, previousClose = 0;
            foreach (var bar in bars)
            {
                long open = bar.Low + bar.DeltaOpen, high = bar.Low + bar.DeltaHigh, close = bar.Low + (long)bar.DeltaClose;
                var haClose = (open + high + bar.Low + close) / 4;
                var haOpen = previousClose == 0 ? (open + close) / 2 : (previousOpen + previousClose) / 2;
                var haHigh = System.Math.Max(high, System.Math.Max(haOpen, haClose));
                var haLow = System.Math.Min(bar.Low, System.Math.Min(haOpen, haClose));
                (previousOpen, previousClose) = (haOpen, haClose);
                yield return new ProtoTrendbar
                {
                    UtcTimestampInMinutes = bar.UtcTimestampInMinutes, Low = haLow, DeltaOpen = haOpen - haLow,
                    DeltaHigh = haHigh - haLow, DeltaClose = (ulong)(haClose - haLow), Volume = bar.Volume
                };
            }
        }
    }
}
