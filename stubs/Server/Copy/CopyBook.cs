// Stand-in server (stubs/Server/Copy): copy trading. The server runs a few strategy providers of its own, each a
// trading account whose deals it makes (one round trip on EURUSD a day since the strategy started, a seeded random
// walk); their equity, ROI and followers series are computed from those deals and from the users' followers. A
// follower (saved with its user) copies one provider into one of the user's trader accounts: its investment is taken
// from that account's balance, and its equity is the investment plus the provider's later deals scaled to it.
using System;
using System.Collections.Generic;
using System.Linq;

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
        /// <summary>Closing deals in time order; the last one may still be open (CloseMs in the future).</summary>
        public List<CopyDeal> Deals = new List<CopyDeal>();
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
        private const long Units = 10_000;
        private readonly ServerState _state;

        public CopyBook(ServerState state)
        {
            _state = state;
            var now = Now;
            Providers = new List<CopyProvider>
            {
                Make(501, "Steady Trend", "Follows the day's trend with small positions.", false, 400, 0.0004, now),
                Make(502, "Euro Scalper", "Short intraday trades on the euro.", true, 200, 0.0002, now),
                Make(503, "Risky Reversal", "Trades against the move; large swings.", false, 60, -0.0001, now),
                Make(504, "New Horizon", "A young strategy.", true, 20, 0.0006, now),
            };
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

        /// <summary>One round trip a day since the strategy started: opened at 08:00, closed at 16:00 UTC.</summary>
        private static CopyProvider Make(long id, string name, string description, bool live, int ageDays, double drift, long now)
        {
            var random = new Random((int)id);
            var today = now / DayMs * DayMs;
            var provider = new CopyProvider
            {
                Id = id, Name = name, Description = description, Login = 9_000_000 + id, Live = live,
                CreatedMs = today - ageDays * DayMs, InitialBalance = 1_000_000
            };
            var price = 1.08;
            var balance = provider.InitialBalance;
            for (var day = provider.CreatedMs; day <= today; day += DayMs)
            {
                var isBuy = random.Next(2) == 0;
                var move = drift * (isBuy ? 1 : -1) + (random.NextDouble() - 0.5) * 0.004;
                var entry = (long)Math.Round(price * 100_000);
                price += move;
                var exit = (long)Math.Round(price * 100_000);
                var profit = (exit - entry) * (isBuy ? 1 : -1) * Units / 1_000;
                var deal = new CopyDeal
                {
                    PositionId = id * 100_000 + (day - provider.CreatedMs) / DayMs, IsBuy = isBuy, Volume = Units * 100,
                    OpenMs = day + 8 * 3_600_000, CloseMs = day + 16 * 3_600_000, EntryPrice = entry, ExitPrice = exit, Profit = profit
                };
                if (deal.OpenMs > now)
                    break;
                if (deal.CloseMs <= now)
                    balance += profit;
                deal.BalanceAfter = balance;
                provider.Deals.Add(deal);
            }
            return provider;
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
        }

        /// <summary>Stops copying (Closed 2, or Paused 3 to be restarted): the profit so far stays with the follower.</summary>
        public void Stop(CopyFollower follower, int status)
        {
            follower.EarlierProfit += CopiedDeals(follower).Sum(copied => copied.Profit);
            follower.Status = status;
            follower.StopMs = Now;
            follower.Scale = 0;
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
