// Stand-in server (stubs/Server/Copy): copy trading. The server runs a few strategy providers of its own, each a
// trading account whose deals it makes (round trips on EURUSD, a seeded random walk: one a day since the strategy
// started, and from the server's start one each STAND_IN_COPY_TRADE_MS, default 3 minutes, open for two thirds of it); their equity, ROI and followers series are computed from those deals and from the users' followers. Each
// deal opened or closed is told to the followers' and the subscribers' hub connections (ProtoJMTradingExecutionEvent).
// A follower (saved with its user) copies one provider into a trader account of its own, whose parent is the user's
// account that the investment is taken from; its equity is the investment plus the provider's later deals scaled to it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Protobuf.JavaMirror.Messages;

namespace Server
{
    public sealed partial class User
    {
        public List<CopyFollower> Followers { get; set; } = new List<CopyFollower>();
        public List<long> FavoriteProviderIds { get; set; } = new List<long>();
    }

    public sealed partial class TraderAccount
    {
        /// <summary>The account (Id) that a copying's own account belongs to; 0 for the user's own accounts.</summary>
        public long ParentAccountId { get; set; }
    }

    public sealed class CopyFollower
    {
        public long Id { get; set; }
        public long ProviderId { get; set; }
        public long Login { get; set; }
        public string PlantId { get; set; }
        public string Environment { get; set; }
        /// <summary>ProtoCHStrategyFollowerStatus: Active 1, Closed 2, Paused 3.</summary>
        public int Status { get; set; } = 1;
        public long StartMs { get; set; }
        public long StopMs { get; set; }
        /// <summary>The money put in (cents), less what was taken out.</summary>
        public long Invested { get; set; }
        /// <summary>The first investment (cents).</summary>
        public long InitialInvestment { get; set; }
        /// <summary>Provider equity per cent of follower equity when copying (re)started: deals are scaled by it.</summary>
        public double Scale { get; set; }
        /// <summary>The profit (cents) of the deals copied before the last restart.</summary>
        public long EarlierProfit { get; set; }
        public long EquityStopLoss { get; set; }
        public bool SendOwnStatement { get; set; } = true;
        /// <summary>Each (re)start of the copying, in time order: the time-weighted ROI and the past equity come from them.</summary>
        public List<CopyPeriod> Periods { get; set; } = new List<CopyPeriod>();
    }

    /// <summary>A stretch of copying between two changes of its money or status.</summary>
    public sealed class CopyPeriod
    {
        public long StartMs { get; set; }
        /// <summary>0 while copying.</summary>
        public long StopMs { get; set; }
        /// <summary>The equity (cents) at the start, after the money put in or taken out.</summary>
        public long Equity { get; set; }
        public double Scale { get; set; }
        /// <summary>What the earlier periods made of one unit of money (1: neither gain nor loss).</summary>
        public double Growth { get; set; } = 1;
    }

    public sealed class CopyProvider
    {
        public long Id;
        public string Name;
        public string Description;
        public long Login;
        public bool Live;
        public long CreatedMs;
        public long InitialBalance;
        public long OwnerUserId;
        /// <summary>Closing deals in time order; the last one may still be open (CloseMs in the future). Replaced, never
        /// changed, when deals are added.</summary>
        public List<CopyDeal> Deals = new List<CopyDeal>();
        public Random Random;
        public double Price;
        public double Drift;
    }

    public sealed class CopyDeal
    {
        public long PositionId;
        public bool IsBuy;
        public long Volume;
        public long OpenMs, CloseMs;
        public long EntryPrice, ExitPrice;
        public long Profit;
        public long BalanceAfter;
    }

    public sealed class CopyBook
    {
        public const string PlantId = "brightmoor";
        public const long DayMs = 86_400_000;
        private const string TradePeriodSetting = "STAND_IN_COPY_TRADE_MS";
        private const long Units = 10_000;
        private readonly ServerState _state;
        private readonly long _today;
        private readonly long _startMs;
        private readonly long _tradeMs;
        private readonly HashSet<(Connection Connection, long ProviderId)> _subscriptions = new HashSet<(Connection, long)>();
        private readonly Timer _timer;
        private long _tickedMs;

        public CopyBook(ServerState state)
        {
            _state = state;
            var now = Now;
            _today = now / DayMs * DayMs;
            _startMs = now;
            _tradeMs = long.TryParse(Environment.GetEnvironmentVariable(TradePeriodSetting), out var ms) && ms > 0 ? ms : 180_000;
            Providers = new List<CopyProvider>
            {
                Make(501, "Steady Trend", "Follows the day's trend with small positions.", false, 400, 0.0004, now),
                Make(502, "Euro Scalper", "Short intraday trades on the euro.", true, 200, 0.0002, now),
                Make(503, "Risky Reversal", "Trades against the move; large swings.", false, 60, -0.0001, now),
                Make(504, "New Horizon", "A young strategy.", true, 20, 0.0006, now),
            };
            _tickedMs = now;
            _timer = new Timer(_ => Tick(), null, 1000, 1000);
        }

        public static long Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        public List<CopyProvider> Providers { get; }

        public static CopyBook Of(ServerState state)
        {
            lock (state)
            {
                var book = state.Get<CopyBook>();
                if (book == null)
                    state.Set(book = new CopyBook(state));
                return book;
            }
        }

        public CopyProvider Provider(long id) => Providers.FirstOrDefault(provider => provider.Id == id);

        public IEnumerable<(User User, CopyFollower Follower)> AllFollowers =>
            _state.Users.SelectMany(user => user.Followers.Select(follower => (user, follower)));

        private CopyProvider Make(long id, string name, string description, bool live, int ageDays, double drift, long now)
        {
            var provider = new CopyProvider
            {
                Id = id, Name = name, Description = description, Login = 9_000_000 + id, Live = live,
                CreatedMs = _today - ageDays * DayMs, InitialBalance = 1_000_000, Random = new Random((int)id), Price = 1.08, Drift = drift
            };
            Trade(provider, now);
            return provider;
        }

        /// <summary>Adds the deals opened by the instant: one a day (08:00 to 16:00 UTC) up to the server's start, then one
        /// each trade period.</summary>
        private void Trade(CopyProvider provider, long now)
        {
            var deals = new List<CopyDeal>(provider.Deals);
            var days = Math.Max(0, (_startMs - 16 * 3_600_000 - provider.CreatedMs) / DayMs + 1);
            var firstSlotMs = (_startMs / _tradeMs + 1) * _tradeMs;
            for (var n = deals.Count; ; n++)
            {
                var openMs = n < days ? provider.CreatedMs + n * DayMs + 8 * 3_600_000 : firstSlotMs + (n - days) * _tradeMs;
                var closeMs = n < days ? openMs + 8 * 3_600_000 : openMs + _tradeMs * 2 / 3;
                if (openMs > now)
                    break;
                var isBuy = provider.Random.Next(2) == 0;
                var move = provider.Drift * (isBuy ? 1 : -1) + (provider.Random.NextDouble() - 0.5) * 0.004;
                var entry = (long)Math.Round(provider.Price * 100_000);
                provider.Price += move;
                var exit = (long)Math.Round(provider.Price * 100_000);
                var profit = (exit - entry) * (isBuy ? 1 : -1) * Units / 1_000;
                deals.Add(new CopyDeal
                {
                    PositionId = provider.Id * 100_000 + n, IsBuy = isBuy, Volume = Units * 100, OpenMs = openMs, CloseMs = closeMs,
                    EntryPrice = entry, ExitPrice = exit, Profit = profit, BalanceAfter = (deals.LastOrDefault()?.BalanceAfter ?? provider.InitialBalance) + profit
                });
            }
            provider.Deals = deals;
        }

        /// <summary>Makes the deals due and tells of each deal opened or closed since the last tick.</summary>
        private void Tick()
        {
            var now = Now;
            try
            {
                foreach (var provider in Providers)
                {
                    Trade(provider, now);
                    if (provider.Deals.Any(deal => deal.OpenMs > _tickedMs && deal.OpenMs <= now || deal.CloseMs > _tickedMs && deal.CloseMs <= now))
                        Executed(provider);
                }
                _tickedMs = now;
            }
            catch (InvalidOperationException)
            {
                // A user's followers changed while they were read: the next tick tells it.
            }
        }

        private void Executed(CopyProvider provider)
        {
            List<Connection> subscribers;
            lock (_subscriptions)
                subscribers = _subscriptions.Where(s => s.ProviderId == provider.Id).Select(s => s.Connection).ToList();
            foreach (var connection in subscribers.Where(c => c.IsOpen))
                connection.Send(new ProtoJMTradingExecutionEvent { PlantId = PlantId, TraderLogin = provider.Login });
            foreach (var (user, follower) in AllFollowers.Where(pair => pair.Follower.ProviderId == provider.Id && pair.Follower.Status == 1).ToList())
                EventFeed.Push(_state, user, new ProtoJMTradingExecutionEvent { PlantId = follower.PlantId, TraderLogin = follower.Login });
        }

        public void Subscribe(Connection connection, long providerId, bool subscribe)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveWhere(s => !s.Connection.IsOpen);
                if (subscribe)
                    _subscriptions.Add((connection, providerId));
                else
                    _subscriptions.Remove((connection, providerId));
            }
        }

        public static IEnumerable<CopyDeal> Closed(CopyProvider provider, long fromMs, long toMs) =>
            provider.Deals.Where(deal => deal.CloseMs > fromMs && deal.CloseMs <= toMs && deal.CloseMs <= Now);

        public static IEnumerable<CopyDeal> Open(CopyProvider provider) =>
            provider.Deals.Where(deal => deal.OpenMs <= Now && deal.CloseMs > Now);

        public static long EquityAt(CopyProvider provider, long ms) =>
            provider.Deals.LastOrDefault(deal => deal.CloseMs <= ms && deal.CloseMs <= Now)?.BalanceAfter ?? provider.InitialBalance;

        /// <summary>The time-weighted ROI between two instants in the server's percent (1% = 100).</summary>
        public static long Roi(long equityFrom, long equityTo) => equityFrom <= 0 ? 0 : (long)Math.Round((equityTo - equityFrom) * 10_000.0 / equityFrom);

        public static long Roi(CopyProvider provider, long fromMs, long toMs) =>
            Roi(EquityAt(provider, Math.Max(fromMs, provider.CreatedMs)), EquityAt(provider, toMs));

        public int ActiveFollowers(CopyProvider provider, long ms) =>
            AllFollowers.Count(pair => pair.Follower.ProviderId == provider.Id && pair.Follower.StartMs <= ms
                && (pair.Follower.Status == 1 || pair.Follower.StopMs > ms));

        public long FundsInManagement(CopyProvider provider) =>
            AllFollowers.Where(pair => pair.Follower.ProviderId == provider.Id && pair.Follower.Status == 1).Sum(pair => Equity(pair.Follower));

        /// <summary>Provider deals closed while copying, scaled to the follower; the profit of those since the last (re)start.</summary>
        public IEnumerable<(CopyDeal Deal, long Volume, long Profit)> CopiedDeals(CopyFollower follower)
        {
            var provider = Provider(follower.ProviderId);
            if (provider == null || follower.Scale <= 0)
                return Enumerable.Empty<(CopyDeal, long, long)>();
            var until = follower.Status == 1 ? Now : follower.StopMs;
            return Closed(provider, follower.StartMs, until)
                .Select(deal => (deal, (long)(deal.Volume / follower.Scale), (long)(deal.Profit / follower.Scale)));
        }

        public long Equity(CopyFollower follower) =>
            follower.Invested + follower.EarlierProfit + CopiedDeals(follower).Sum(copied => copied.Profit);

        /// <summary>(Re)starts copying now: later provider deals are scaled to the follower's equity.</summary>
        public void Start(CopyFollower follower)
        {
            var provider = Provider(follower.ProviderId);
            follower.Status = 1;
            follower.StartMs = Now;
            follower.StopMs = 0;
            var equity = Equity(follower);
            follower.Scale = equity > 0 ? (double)EquityAt(provider, follower.StartMs) / equity : 0;
            var last = follower.Periods.LastOrDefault();
            follower.Periods.Add(new CopyPeriod
            {
                StartMs = follower.StartMs, Equity = equity, Scale = follower.Scale,
                Growth = last == null || last.Equity <= 0 ? 1 : last.Growth * EquityAt(follower, last.StopMs) / last.Equity
            });
        }

        /// <summary>Stops copying (Closed 2, or Paused 3 to be restarted): the profit so far stays with the follower.</summary>
        public void Stop(CopyFollower follower, int status)
        {
            follower.EarlierProfit += CopiedDeals(follower).Sum(copied => copied.Profit);
            follower.Status = status;
            follower.StopMs = Now;
            follower.Scale = 0;
            if (follower.Periods.Count > 0)
                follower.Periods[^1].StopMs = follower.StopMs;
        }

        /// <summary>The follower's equity at an instant: the equity its period started with and the deals copied in it since.</summary>
        public long EquityAt(CopyFollower follower, long ms)
        {
            var period = follower.Periods.LastOrDefault(p => p.StartMs <= ms);
            if (period == null || period.Scale <= 0)
                return period?.Equity ?? 0;
            var until = period.StopMs > 0 ? Math.Min(ms, period.StopMs) : ms;
            return period.Equity + Closed(Provider(follower.ProviderId), period.StartMs, until).Sum(deal => (long)(deal.Profit / period.Scale));
        }

        /// <summary>The follower's time-weighted ROI at an instant (1% = 100): money put in or taken out is no gain or loss.</summary>
        public long TimeWeightedRoi(CopyFollower follower, long ms)
        {
            var period = follower.Periods.LastOrDefault(p => p.StartMs <= ms);
            return period == null || period.Equity <= 0 ? 0 : (long)Math.Round((period.Growth * EquityAt(follower, ms) / period.Equity - 1) * 10_000);
        }

        /// <summary>A follower whose equity fell to its equity stop loss is paused.</summary>
        public bool CheckStopLoss(CopyFollower follower)
        {
            if (follower.Status != 1 || follower.EquityStopLoss <= 0 || Equity(follower) > follower.EquityStopLoss)
                return false;
            Stop(follower, 3);
            return true;
        }
    }
}
