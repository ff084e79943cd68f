// Stand-in server (stubs/Server/Trading): the market's prices. Each symbol's bid walks at random (one step a tick,
// pulled back towards its start price), rounded to the symbol's digits, with the ask a spread above; every quote
// is kept in one-minute bars (a month of history is made up at start by the same walk), from which trend bars of
// every period, renko bricks and range bars are built; the quotes since the server started, and the steps of the made-up
// history's last day, are kept as its ticks, from which tick bars of any size are built. Quotes go out as ProtoSpotEvent to the connections subscribed to the symbol, and are
// raised as QuoteChanged for the other modules (the order engine, the hub's price alerts).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Protobuf.Server.Common;

namespace Server
{
    public sealed class Market : IDisposable
    {
        /// <summary>How much history is made up at start.</summary>
        public static readonly TimeSpan HistoryLength = TimeSpan.FromDays(30);

        /// <summary>How many of its latest ticks a symbol keeps.</summary>
        public const int MaxTicks = 100_000;

        /// <summary>How many of the made-up history's last minutes are kept as ticks too (each of its steps a tick).</summary>
        public const int TickHistoryMinutes = 1440;

        private readonly Dictionary<long, SymbolPrices> _prices = new Dictionary<long, SymbolPrices>();
        private readonly Dictionary<Connection, HashSet<long>> _spotSubscriptions = new Dictionary<Connection, HashSet<long>>();
        private readonly Dictionary<Connection, HashSet<long>> _depthSubscriptions = new Dictionary<Connection, HashSet<long>>();
        private readonly Random _random = new Random();
        private Timer _timer;

        public Market(DateTime nowUtc)
        {
            var firstMinute = ToMinutes(nowUtc - HistoryLength);
            var nowMinute = ToMinutes(nowUtc);
            foreach (var symbol in MarketData.Symbols)
            {
                var prices = new SymbolPrices(symbol);
                var random = new Random((int)symbol.Id);
                var bid = symbol.StartPrice;
                for (var minute = firstMinute; minute < nowMinute; minute++)
                {
                    // Eight steps a minute; a live tick is one step.
                    for (var i = 0; i < 8; i++)
                    {
                        bid = NextBid(symbol, bid, random);
                        prices.Add(minute, bid, 1);
                        if (minute >= nowMinute - TickHistoryMinutes)
                        {
                            (prices.Bid, prices.Ask, prices.Timestamp) = (bid, bid + symbol.Spread, minute * 60000 + i * 7500);
                            prices.AddTick();
                        }
                    }
                }
                prices.Bid = bid;
                prices.Ask = bid + symbol.Spread;
                prices.Timestamp = ToMilliseconds(nowUtc);
                prices.AddTick();
                _prices[symbol.Id] = prices;
            }
        }

        /// <summary>The setting of how often prices move, in milliseconds (0: only when SetQuote is called).</summary>
        public const string QuotePeriodSetting = "STAND_IN_QUOTE_MS";

        /// <summary>The market of the server, made (and started) on first use.</summary>
        public static Market Of(ServerState state)
        {
            lock (state)
            {
                var market = state.Get<Market>();
                if (market == null)
                {
                    state.Set(market = new Market(DateTime.UtcNow));
                    var period = int.TryParse(Environment.GetEnvironmentVariable(QuotePeriodSetting), out var ms) ? ms : 1000;
                    if (period > 0)
                        market.Start(TimeSpan.FromMilliseconds(period));
                }
                return market;
            }
        }

        /// <summary>Everything that reads or changes prices, orders and positions holds this lock.</summary>
        public object Sync { get; } = new object();

        /// <summary>Raised (holding Sync) on each new quote: symbol id, bid, ask as prices.</summary>
        public event Action<long, double, double> QuoteChanged;

        /// <summary>Raised (holding Sync) on each new quote, in the server's quote form, before QuoteChanged.</summary>
        public event Action<MarketSymbol, long, long> Quote;

        /// <summary>Moves every symbol's price once a period.</summary>
        public void Start(TimeSpan period)
        {
            _timer = new Timer(_ => Tick(), null, period, period);
        }

        public void Tick()
        {
            lock (Sync)
            {
                foreach (var prices in _prices.Values)
                {
                    var bid = NextBid(prices.Symbol, prices.Bid, _random);
                    SetQuote(prices.Symbol.Id, bid, bid + prices.Symbol.Spread);
                }
            }
        }

        public bool TryGetQuote(long symbolId, out double bid, out double ask)
        {
            lock (Sync)
            {
                var found = _prices.TryGetValue(symbolId, out var prices);
                bid = found ? prices.Bid / 100000.0 : 0;
                ask = found ? prices.Ask / 100000.0 : 0;
                return found;
            }
        }

        /// <summary>The current bid and ask in the server's quote form.</summary>
        public (long Bid, long Ask) GetQuote(long symbolId)
        {
            lock (Sync)
            {
                var prices = _prices[symbolId];
                return (prices.Bid, prices.Ask);
            }
        }

        /// <summary>A new quote (prices in the server's quote form, rounded to the symbol's digits, bid below ask):
        /// kept in the history, sent to subscribers and raised.</summary>
        public void SetQuote(long symbolId, long bid, long ask)
        {
            lock (Sync)
            {
                var prices = _prices[symbolId];
                var symbol = prices.Symbol;
                bid = symbol.Round(bid);
                ask = Math.Max(symbol.Round(ask), bid + symbol.Point);
                var now = DateTime.UtcNow;
                prices.Bid = bid;
                prices.Ask = ask;
                prices.Timestamp = ToMilliseconds(now);
                prices.Add(ToMinutes(now), bid, 1);
                prices.AddTick();
                var spotEvent = SpotEvent(prices);
                foreach (var connection in Subscribers(_spotSubscriptions, symbolId))
                    connection.Send(spotEvent);
                var depthSubscribers = Subscribers(_depthSubscriptions, symbolId);
                if (depthSubscribers.Count > 0)
                {
                    var depthEvent = DepthEvent(prices);
                    foreach (var connection in depthSubscribers)
                        connection.Send(depthEvent);
                }
                Quote?.Invoke(symbol, bid, ask);
                QuoteChanged?.Invoke(symbolId, bid / 100000.0, ask / 100000.0);
            }
        }

        public void SubscribeSpots(Connection connection, IEnumerable<long> symbolIds) => Change(_spotSubscriptions, connection, symbolIds, true);

        public void UnsubscribeSpots(Connection connection, IEnumerable<long> symbolIds) => Change(_spotSubscriptions, connection, symbolIds, false);

        public void SubscribeDepth(Connection connection, IEnumerable<long> symbolIds) => Change(_depthSubscriptions, connection, symbolIds, true);

        public void UnsubscribeDepth(Connection connection, IEnumerable<long> symbolIds) => Change(_depthSubscriptions, connection, symbolIds, false);

        public ProtoSpotEvent CurrentSpotEvent(long symbolId)
        {
            lock (Sync)
            {
                return SpotEvent(_prices[symbolId]);
            }
        }

        /// <summary>The kept ticks of the bid or the ask in [from, to] (milliseconds), oldest first.</summary>
        public List<(long Ms, long Price)> Ticks(long symbolId, bool ask, long fromMs, long toMs)
        {
            lock (Sync)
            {
                return _prices.TryGetValue(symbolId, out var prices)
                    ? prices.Ticks.Where(t => t.Ms >= fromMs && t.Ms <= toMs).Select(t => (t.Ms, ask ? t.Ask : t.Bid)).ToList()
                    : new List<(long, long)>();
            }
        }

        /// <summary>Tick bars of the bid, each of size kept ticks in a row (counted from the first kept one, so the last may
        /// be forming with fewer; volume is the number of ticks): the last ones (up to count) that opened at or before toMs,
        /// oldest first.</summary>
        public List<ProtoTickbar> TickBars(long symbolId, int size, long toMs, int count)
        {
            lock (Sync)
            {
                var bars = new List<ProtoTickbar>();
                if (!_prices.TryGetValue(symbolId, out var prices) || size <= 0)
                    return bars;
                var ticks = prices.Ticks;
                for (var start = 0; start < ticks.Count && ticks[start].Ms <= toMs; start += size)
                {
                    var end = Math.Min(start + size, ticks.Count);
                    long low = long.MaxValue, high = long.MinValue;
                    for (var i = start; i < end; i++)
                        (low, high) = (Math.Min(low, ticks[i].Bid), Math.Max(high, ticks[i].Bid));
                    bars.Add(new ProtoTickbar
                    {
                        CreateTimestamp = ticks[start].Ms,
                        Low = (ulong)low,
                        DeltaOpen = (ulong)(ticks[start].Bid - low),
                        DeltaHigh = (ulong)(high - low),
                        DeltaClose = (ulong)(ticks[end - 1].Bid - low),
                        Volume = end - start
                    });
                }
                return bars.Skip(Math.Max(0, bars.Count - count)).ToList();
            }
        }

        /// <summary>The current spot event with the forming tick bar of that size (the last of TickBars).</summary>
        public ProtoSpotEvent CurrentTickBarEvent(long symbolId, int size)
        {
            lock (Sync)
            {
                var spotEvent = CurrentSpotEvent(symbolId);
                spotEvent.Tickbar.AddRange(TickBars(symbolId, size, long.MaxValue, 1));
                return spotEvent;
            }
        }

        /// <summary>Trend bars of the bid from one-minute bars in [from, to), oldest first.</summary>
        public List<ProtoTrendbar> TrendBars(long symbolId, ProtoTimeframe period, long fromMs, long toMs)
        {
            lock (Sync)
            {
                var bars = new List<ProtoTrendbar>();
                if (!_prices.TryGetValue(symbolId, out var prices))
                    return bars;
                long fromMinute = fromMs / 60000, toMinute = (toMs + 59999) / 60000;
                Bar current = null;
                long currentStart = 0;
                foreach (var bar in prices.Bars.Where(bar => bar.Minute >= fromMinute && bar.Minute < toMinute))
                {
                    var start = PeriodStart(bar.Minute, period);
                    if (current == null || start != currentStart)
                    {
                        if (current != null)
                            bars.Add(ToProto(currentStart, current));
                        current = new Bar { Minute = start, Open = bar.Open, High = bar.High, Low = bar.Low, Close = bar.Close, Volume = bar.Volume };
                        currentStart = start;
                        continue;
                    }
                    current.High = Math.Max(current.High, bar.High);
                    current.Low = Math.Min(current.Low, bar.Low);
                    current.Close = bar.Close;
                    current.Volume += bar.Volume;
                }
                if (current != null)
                    bars.Add(ToProto(currentStart, current));
                // The bar that the latest quote went into is still forming: it carries the time of its last update.
                var latest = prices.Bars.Count > 0 ? prices.Bars[^1] : null;
                if (current != null && latest != null && latest.Minute < toMinute && PeriodStart(latest.Minute, period) == currentStart)
                    bars[^1].UtcLastUpdateTimestamp = prices.Timestamp;
                return bars;
            }
        }

        /// <summary>Renko bricks of the bid (height in quote form) from the price path up to toMs, made as the app's
        /// aggregator makes them: the band of the last brick starts at the path's first price; a price builds up bricks
        /// while the next one's top is at or below it, down bricks while the next one's bottom is above it. The answer is
        /// the prices that built the last bricks (up to count) and the band's bottom and time before the first of them.</summary>
        public (long StartMs, long StartPrice, List<(long Ms, long Bid)> Bids) Renko(long symbolId, long height, long toMs, int count)
        {
            var path = PricePath(symbolId, toMs);
            if (path.Count == 0)
                return (0, 0, new List<(long, long)>());
            var low = path[0].Bid;
            var builders = new List<(long Ms, long Bid, long LowBefore, int Bricks)>();
            foreach (var (ms, bid) in path)
            {
                var (lowBefore, bricks) = (low, 0);
                for (; low + 2 * height <= bid; bricks++)
                    low += height;
                for (; low - height > bid; bricks++)
                    low -= height;
                if (bricks > 0)
                    builders.Add((ms, bid, lowBefore, bricks));
            }
            var first = builders.Count;
            for (var taken = 0; first > 0 && (first == builders.Count || taken + builders[first - 1].Bricks <= count); first--)
                taken += builders[first - 1].Bricks;
            if (first == builders.Count)
                return (path[0].Ms, low, new List<(long, long)>());
            return (first > 0 ? builders[first - 1].Ms : path[0].Ms, builders[first].LowBefore,
                builders.Skip(first).Select(builder => (builder.Ms, builder.Bid)).ToList());
        }

        /// <summary>Range bars of the bid (range in quote form) from the price path, made as the app's aggregator makes
        /// them: a bar closes at its low plus the range (or its high less it) once a price goes past that, and the next
        /// opens at that price. The answer is the last bars (up to count) that opened before toMs, the forming one last.</summary>
        public List<ProtoRangebar> RangeBars(long symbolId, long range, long toMs, int count)
        {
            var bars = new List<ProtoRangebar>();
            ProtoRangebar bar = null;
            foreach (var (ms, bid) in PricePath(symbolId, long.MaxValue))
            {
                if (bar != null && (bid > bar.Low + range || bid < bar.High - range))
                {
                    bar.Close = bid > bar.Low + range ? bar.High = bar.Low + range : bar.Low = bar.High - range;
                    bar = null;
                }
                if (bar == null)
                {
                    if (ms >= toMs)
                        break;
                    bars.Add(bar = new ProtoRangebar { OpenTime = ms, OpenPrice = bid, High = bid, Low = bid, Close = bid });
                }
                (bar.High, bar.Low, bar.Close) = (Math.Max(bar.High, bid), Math.Min(bar.Low, bid), bid);
            }
            return bars.Skip(Math.Max(0, bars.Count - count)).ToList();
        }

        /// <summary>The value in the deposit asset of an amount of another asset, at the current mid prices (directly
        /// or through USD).</summary>
        public decimal Convert(decimal amount, long fromAssetId, long toAssetId)
        {
            if (fromAssetId == toAssetId)
                return amount;
            lock (Sync)
            {
                var rate = Rate(fromAssetId, toAssetId);
                if (rate == null)
                    rate = Rate(fromAssetId, MarketData.Usd) * Rate(MarketData.Usd, toAssetId);
                return amount * (rate ?? 1m);
            }
        }

        public void Dispose()
        {
            _timer?.Dispose();
        }

        public static long ToMilliseconds(DateTime utc) => (long)(utc - DateTime.UnixEpoch).TotalMilliseconds;

        private static long ToMinutes(DateTime utc) => ToMilliseconds(utc) / 60000;

        private decimal? Rate(long fromAssetId, long toAssetId)
        {
            if (fromAssetId == toAssetId)
                return 1m;
            foreach (var prices in _prices.Values)
            {
                var mid = (prices.Bid + prices.Ask) / 2m / 100000m;
                if (prices.Symbol.BaseAssetId == fromAssetId && prices.Symbol.QuoteAssetId == toAssetId)
                    return mid;
                if (prices.Symbol.BaseAssetId == toAssetId && prices.Symbol.QuoteAssetId == fromAssetId)
                    return 1m / mid;
            }
            return null;
        }

        /// <summary>The bid's path up to toMs, oldest first: each one-minute bar older than the kept ticks as its open,
        /// its low and high (the high first on a falling bar) and its close, then the kept ticks.</summary>
        private List<(long Ms, long Bid)> PricePath(long symbolId, long toMs)
        {
            lock (Sync)
            {
                var path = new List<(long Ms, long Bid)>();
                if (!_prices.TryGetValue(symbolId, out var prices))
                    return path;
                var ticksMinute = prices.Ticks.Count > 0 ? prices.Ticks[0].Ms / 60000 : long.MaxValue;
                foreach (var bar in prices.Bars.TakeWhile(bar => bar.Minute < ticksMinute && bar.Minute * 60000 <= toMs))
                {
                    var (first, second) = bar.Close >= bar.Open ? (bar.Low, bar.High) : (bar.High, bar.Low);
                    path.Add((bar.Minute * 60000, bar.Open));
                    path.Add((bar.Minute * 60000 + 15000, first));
                    path.Add((bar.Minute * 60000 + 30000, second));
                    path.Add((bar.Minute * 60000 + 45000, bar.Close));
                }
                path.AddRange(prices.Ticks.Where(tick => tick.Ms <= toMs).Select(tick => (tick.Ms, tick.Bid)));
                return path.Where(point => point.Ms <= toMs).ToList();
            }
        }

        private static long NextBid(MarketSymbol symbol, long bid, Random random)
        {
            var step = (long)Math.Round((random.NextDouble() * 2 - 1) * symbol.Step);
            var pull = (symbol.StartPrice - bid) / 2000;
            return symbol.Round(Math.Max(symbol.Point, bid + step + pull));
        }

        private static long PeriodStart(long minute, ProtoTimeframe period)
        {
            switch (period)
            {
                case ProtoTimeframe.W1:
                    // Weeks start on Monday (1970-01-05 was one).
                    const long monday = 4 * 1440;
                    return (minute - monday) / 10080 * 10080 + monday;
                case ProtoTimeframe.Mn:
                    var date = DateTime.UnixEpoch.AddMinutes(minute);
                    return ToMinutes(new DateTime(date.Year, date.Month, 1, 0, 0, 0, DateTimeKind.Utc));
                default:
                    var length = PeriodMinutes(period);
                    return minute / length * length;
            }
        }

        private static long PeriodMinutes(ProtoTimeframe period)
        {
            switch (period)
            {
                case ProtoTimeframe.M15: return 15;
                case ProtoTimeframe.M20: return 20;
                case ProtoTimeframe.M30: return 30;
                case ProtoTimeframe.M45: return 45;
                case ProtoTimeframe.H1: return 60;
                case ProtoTimeframe.H2: return 120;
                case ProtoTimeframe.H3: return 180;
                case ProtoTimeframe.H4: return 240;
                case ProtoTimeframe.H6: return 360;
                case ProtoTimeframe.H8: return 480;
                case ProtoTimeframe.H12: return 720;
                case ProtoTimeframe.D1: return 1440;
                case ProtoTimeframe.D2: return 2880;
                case ProtoTimeframe.D3: return 4320;
                default: return (long)period <= 10 ? (long)period : 1;
            }
        }

        private static ProtoTrendbar ToProto(long start, Bar bar) => new ProtoTrendbar
        {
            UtcTimestampInMinutes = start,
            Low = bar.Low,
            DeltaOpen = bar.Open - bar.Low,
            DeltaHigh = bar.High - bar.Low,
            DeltaClose = (ulong)(bar.Close - bar.Low),
            Volume = bar.Volume
        };

        private static ProtoSpotEvent SpotEvent(SymbolPrices prices)
        {
            long high = prices.Bid, low = prices.Bid;
            var dayStart = prices.Bars[^1].Minute / 1440 * 1440;
            var i = prices.Bars.Count - 1;
            for (; i >= 0 && prices.Bars[i].Minute >= dayStart; i--)
            {
                high = Math.Max(high, prices.Bars[i].High);
                low = Math.Min(low, prices.Bars[i].Low);
            }
            // The previous session's close: the last bar before today's (the client's daily change is from it).
            var sessionClose = i >= 0 ? prices.Bars[i].Close : prices.Bars[0].Open;
            return new ProtoSpotEvent
            {
                SymbolId = prices.Symbol.Id,
                Bid = prices.Bid,
                Ask = prices.Ask,
                High = high,
                Low = low,
                SessionClose = sessionClose,
                Timestamp = prices.Timestamp
            };
        }

        private static ProtoDepthEvent DepthEvent(SymbolPrices prices)
        {
            var depthEvent = new ProtoDepthEvent { SymbolId = prices.Symbol.Id };
            for (var level = 0; level < 5; level++)
            {
                var size = (level + 1) * prices.Symbol.MinVolume * 10;
                depthEvent.NewQuotes.Add(new ProtoDepthQuote { Id = level * 2 + 1, Bid = prices.Bid - level * prices.Symbol.Point * 2, Size = size });
                depthEvent.NewQuotes.Add(new ProtoDepthQuote { Id = level * 2 + 2, Ask = prices.Ask + level * prices.Symbol.Point * 2, Size = size });
            }
            return depthEvent;
        }

        private List<Connection> Subscribers(Dictionary<Connection, HashSet<long>> subscriptions, long symbolId)
        {
            foreach (var closed in subscriptions.Keys.Where(connection => !connection.IsOpen).ToList())
                subscriptions.Remove(closed);
            return subscriptions.Where(pair => pair.Value.Contains(symbolId)).Select(pair => pair.Key).ToList();
        }

        private void Change(Dictionary<Connection, HashSet<long>> subscriptions, Connection connection, IEnumerable<long> symbolIds, bool subscribe)
        {
            lock (Sync)
            {
                if (!subscriptions.TryGetValue(connection, out var symbols))
                    subscriptions[connection] = symbols = new HashSet<long>();
                foreach (var symbolId in symbolIds)
                {
                    if (subscribe)
                        symbols.Add(symbolId);
                    else
                        symbols.Remove(symbolId);
                }
            }
        }

        private sealed class Bar
        {
            public long Minute, Open, High, Low, Close, Volume;
        }

        private sealed class SymbolPrices
        {
            public SymbolPrices(MarketSymbol symbol)
            {
                Symbol = symbol;
            }

            public MarketSymbol Symbol { get; }
            public List<Bar> Bars { get; } = new List<Bar>();
            public List<(long Ms, long Bid, long Ask)> Ticks { get; } = new List<(long, long, long)>();
            public long Bid, Ask, Timestamp;

            /// <summary>Keeps the current quote as a tick (dropping the oldest half once twice the limit is kept).</summary>
            public void AddTick()
            {
                Ticks.Add((Timestamp, Bid, Ask));
                if (Ticks.Count >= 2 * MaxTicks)
                    Ticks.RemoveRange(0, MaxTicks);
            }

            public void Add(long minute, long bid, long volume)
            {
                var last = Bars.Count > 0 ? Bars[^1] : null;
                if (last == null || last.Minute < minute)
                {
                    Bars.Add(new Bar { Minute = minute, Open = bid, High = bid, Low = bid, Close = bid, Volume = volume });
                    return;
                }
                last.High = Math.Max(last.High, bid);
                last.Low = Math.Min(last.Low, bid);
                last.Close = bid;
                last.Volume += volume;
            }
        }
    }
}
