// Stand-in server (stubs/Server/Copy): the copy-trading requests ("JM", 4018+) over the book of CopyBook: providers
// (search with the app's filter and sort, details, ROI, equity and followers series, positions, deals, statistics),
// favourites, and the user's followers (create, add and remove funds, equity stop loss, stop, restart, e-mail
// statements) with their copied deals. Money moves through the trading order engine, so the account's balance and
// its trading connections follow.
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.Blotter;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Common;
using Core.Protobuf.JavaMirror.Messages;
using Server.Identity;

namespace Server
{
    /// <summary>
    /// The handlers share one ServerState and its CopyBook. Providers live in the book, while
    /// favourites, followers and accounts belong to each User, so every handler that changes them
    /// calls _state.Save(). A follower's Status is 1 while copying, 3 while paused and 2 once
    /// closed, as the stop and restart handlers set it.
    /// </summary>
    public sealed class CopyModule : IServerModule
    {
        public const string NotEnoughMoney = "JM_NOT_ENOUGH_MONEY";
        public const string InvalidEquityThreshold = "Invalid Equity Threshold was specified";
        /// <summary>
        /// Indexed by the request's Roi through At and compared with CopyBook.Roi over the chosen
        /// period. The two long.MinValue entries let every provider pass. An index past the end
        /// gives 0, so only providers whose ROI is at least 0 pass. Example: Roi 3 needs a ROI of
        /// at least 500.
        /// </summary>
        private static readonly long[] RoiFilter = { long.MinValue, long.MinValue, 100, 500, 1000, 1500, 2500, 5000, 1, 500, 1000, 1500, 2500, 5000 };
        /// <summary>
        /// Least active followers per FollowersAmount. The table has only 12 entries, so index 12
        /// or 13 gives 0 through At and filters nothing, like index 0 or 1.
        /// </summary>
        private static readonly int[] FollowersFilter = { 0, 0, 10, 50, 100, 250, 500, 10, 50, 100, 250, 500 };
        /// <summary>
        /// Compared with the provider's FundsInManagement divided by 100. Example: index 3 needs
        /// 10000, so FundsInManagement must reach 1,000,000 after the integer division.
        /// </summary>
        private static readonly long[] FundsFilter = { 0, 0, 1000, 10000, 50000, 100000, 500000, 1000000, 1000, 10000, 50000, 100000, 500000, 1000000 };
        /// <summary>The least age in days per StrategyAge (All, ThreeMonths, Any, MoreThenOneWeek, ... OneYear).</summary>
        private static readonly long[] AgeFilter = { 0, 90, 0, 7, 30, 90, 180, 365, 7, 30, 180, 365 };
        /// <summary>The days back per StrategyRoiPeriod (ThirtyDays, Week, Month, Quarter, Half, Year, AllLife, Day, Max, All, OneWeek, ... OneYear).</summary>
        private static readonly long[] RoiPeriodDays = { 30, 7, 30, 91, 182, 365, 100_000, 1, 100_000, 100_000, 7, 30, 100_000, 91, 182, 365 };
        /// <summary>
        /// Windows for a provider's PeriodTWRoi. Each window ends now and starts Days days earlier;
        /// 100,000 days reaches about 274 years back.
        /// </summary>
        private static readonly (ProtoTimeFrameRoi Frame, int Days)[] RoiFrames =
        {
            (ProtoTimeFrameRoi.Day, 1), (ProtoTimeFrameRoi.Week, 7), (ProtoTimeFrameRoi.Month, 30), (ProtoTimeFrameRoi.ThreeMonth, 91),
            (ProtoTimeFrameRoi.HalfYear, 182), (ProtoTimeFrameRoi.Year, 365), (ProtoTimeFrameRoi.AllLife, 100_000)
        };

        private readonly ServerState _state;
        private readonly CopyBook _book;

        public CopyModule(ServerState state)
        {
            _state = state;
            _book = CopyBook.Of(state);
        }

        /// <summary>
        /// Handlers added with d.On answer any connection. Those added through the private On also
        /// need a signed-in user, which they receive as an argument. Every reply and error carries
        /// the request's id, so the client can pair it with its request.
        /// </summary>
        public void Register(Dispatcher d)
        {
            // Each distinct requested plant gets one item: CopyBook.PlantId reports Copy and any
            // other plant Disabled. Example: [A, PlantId, A] gives A as Disabled and PlantId as
            // Copy.
            d.On<ProtoJMPlantStatusListReq>((c, r, id) =>
            {
                var response = new ProtoJMPlantStatusListRes();
                response.PlantStatus.AddRange(r.PlantId.Distinct().Select(plant => new ProtoJMPlantStatusItem
                {
                    PlantId = plant, PlantStatus = plant == CopyBook.PlantId ? ProtoJMPlantStatus.Copy : ProtoJMPlantStatus.Disabled
                }));
                c.Send(response, id);
            });
            d.On<ProtoJMStrategyProviderSearchReq>((c, r, id) =>
            {
                var response = new ProtoJMStrategyProviderSearchRes();
                // Skip and Take page the sorted result, and a Limit of 0 or less means no limit.
                // Example: Skip 20 with Limit 10 gives the 21st to the 30th provider.
                response.StrategyProvider.AddRange(Search(r).Skip(r.Skip).Take(r.Limit > 0 ? r.Limit : int.MaxValue).Select(ToProto));
                c.Send(response, id);
            });
            d.On<ProtoJMGetStrategyProviderReq>((c, r, id) => WithProvider(c, id, r.StrategyProviderId,
                provider => c.Send(new ProtoJMGetStrategyProviderRes { StrategyProvider = ToProto(provider) }, id)));
            On<ProtoJMFavoriteStrategyProviderListReq>(d, (c, user, r, id) =>
            {
                var response = new ProtoJMFavoriteStrategyProviderListRes();
                // Ids whose provider the book no longer has are left out of the reply but stay in
                // the user's list.
                response.StrategyProvider.AddRange(user.FavoriteProviderIds.Select(_book.Provider).Where(p => p != null).Select(ToProto));
                c.Send(response, id);
            });
            On<ProtoJMMarkFavoriteStrategyProviderReq>(d, (c, user, r, id) => WithProvider(c, id, r.StrategyProviderId, provider =>
            {
                // The Contains check keeps the list free of duplicates. Marking an already marked
                // provider still saves, answers and pushes the event.
                if (!user.FavoriteProviderIds.Contains(provider.Id))
                    user.FavoriteProviderIds.Add(provider.Id);
                _state.Save();
                c.Send(new ProtoJMMarkFavoriteStrategyProviderRes(), id);
                EventFeed.Push(_state, user, new ProtoJMFavoriteStrategyProviderMarkedEvent { StrategyProvider = ToProto(provider) });
            }));
            On<ProtoJMUnmarkFavoriteStrategyProviderReq>(d, (c, user, r, id) => WithProvider(c, id, r.StrategyProviderId, provider =>
            {
                // Removing an id that is not in the list changes nothing, yet the reply and the
                // event still go out.
                user.FavoriteProviderIds.Remove(provider.Id);
                _state.Save();
                c.Send(new ProtoJMUnmarkFavoriteStrategyProviderRes(), id);
                EventFeed.Push(_state, user, new ProtoJMFavoriteStrategyProviderUnmarkedEvent { StrategyProvider = ToProto(provider) });
            }));
            On<ProtoJMCreateFollowerReq>(d, CreateFollower);
            On<ProtoJMFollowerListReq>(d, (c, user, r, id) =>
            {
                // Stop losses are checked first, so the listed statuses include any copying
                // stopped since the user's last request.
                CheckStopLosses(user);
                var response = new ProtoJMFollowerListRes();
                response.Follower.AddRange(user.Followers.Select(ToProto));
                c.Send(response, id);
            });
            // A stopped copying is paused, its equity back on the account, until Restart copying adds funds; a paused one
            // stopped is closed.
            On<ProtoJMStopFollowingReq>(d, (c, user, r, id) => WithFollower(c, user, id, r.StrategyFollowerId, follower =>
            {
                // Status 1 becomes 3, and any other status, 3 or 2, becomes 2. The equity is read
                // after the stop and before Invested and EarlierProfit are cleared. It is the
                // amount paid back and reported in the feed item.
                _book.Stop(follower, follower.Status == 1 ? 3 : 2);
                var equity = _book.Equity(follower);
                follower.Invested = 0;
                follower.EarlierProfit = 0;
                // A zero equity moves no money. A negative one is passed to ChangeBalance as it
                // is, so it is taken from the source account.
                if (equity != 0)
                    OrderEngine.Of(_state).ChangeBalance(Account(user, follower), equity, "Copying stopped: " + _book.Provider(follower.ProviderId)?.Name);
                Changed(c, user, follower, id, new ProtoJMStopFollowingRes(), ProtoBlotterItemType.CopyFollowingStopped, equity);
            }));
            On<ProtoJMStartFollowingReq>(d, (c, user, r, id) => WithFollower(c, user, id, r.StrategyFollowerId, follower =>
            {
                // An active (1) or closed (2) copying is refused. Only a paused one restarts, and
                // it gets no new funds here.
                if (follower.Status != 3)
                {
                    c.SendError(id, "CH_FOLLOWING_NOT_ALLOWED", "Only a paused copying can be restarted");
                    return;
                }
                // The request's threshold replaces the stored one before _book.Start, and the feed
                // item reports the equity after the restart.
                follower.EquityStopLoss = r.AccountSlEquityThreshold;
                _book.Start(follower);
                Changed(c, user, follower, id, new ProtoJMStartFollowingRes(), ProtoBlotterItemType.CopyFollowingStarted, _book.Equity(follower));
            }));
            On<ProtoJMDepositInvestmentReq>(d, (c, user, r, id) => WithFollower(c, user, id, r.StrategyFollowerId, follower =>
            {
                var account = Account(user, follower);
                // The amount must be positive and no more than the source account's balance.
                // Example: with a balance of 500, 500 is accepted and 501 refused; a missing
                // source account is refused too.
                if (r.Amount <= 0 || account == null || r.Amount > account.Balance)
                {
                    c.SendError(id, NotEnoughMoney, "Not enough money on the account");
                    return;
                }
                // The source account is debited first, then Rebase adds the same amount to
                // Invested.
                OrderEngine.Of(_state).ChangeBalance(account, -r.Amount, "Copy funds added: " + _book.Provider(follower.ProviderId)?.Name);
                Rebase(follower, r.Amount);
                Changed(c, user, follower, id, new ProtoJMDepositInvestmentRes(), null, 0);
            }));
            On<ProtoJMWithdrawInvestmentReq>(d, (c, user, r, id) => WithFollower(c, user, id, r.StrategyFollowerId, follower =>
            {
                // The copying must keep some equity: the amount has to be positive and strictly
                // below the equity. Example: with equity 1000, 999 is accepted and 1000 refused.
                // Taking everything out goes through stopping, which pays the whole equity back.
                if (r.Amount <= 0 || r.Amount >= _book.Equity(follower))
                {
                    c.SendError(id, "JM_WITHDRAW_FAILED", "Insufficient funds in the copying");
                    return;
                }
                // The source account is credited first, then Rebase lowers Invested by the same
                // amount.
                OrderEngine.Of(_state).ChangeBalance(Account(user, follower), r.Amount, "Copy funds removed: " + _book.Provider(follower.ProviderId)?.Name);
                Rebase(follower, -r.Amount);
                Changed(c, user, follower, id, new ProtoJMWithdrawInvestmentRes(), null, 0);
            }));
            On<ProtoJMSetMirroringEquitySLReq>(d, (c, user, r, id) =>
            {
                // This request names the copying by plant and login, not by follower id. The
                // threshold must lie in [0, equity): with equity 1000, 0 and 999 are accepted and
                // 1000 is refused. A missing copying gives the same error.
                var follower = Copying(user, r.PlantId, r.TraderLogin);
                if (follower == null || r.AccountSlEquityThreshold < 0 || r.AccountSlEquityThreshold >= _book.Equity(follower))
                {
                    c.SendError(id, "INVALID_REQUEST", InvalidEquityThreshold);
                    return;
                }
                follower.EquityStopLoss = r.AccountSlEquityThreshold;
                Changed(c, user, follower, id, new ProtoJMSetMirroringEquitySLRes(), null, 0);
            });
            On<ProtoJMChangeSendOwnStatementReq>(d, (c, user, r, id) => WithFollower(c, user, id, r.StrategyFollowerId, follower =>
            {
                follower.SendOwnStatement = r.SendOwnStatement;
                Changed(c, user, follower, id, new ProtoJMChangeSendOwnStatementRes(), null, 0);
            }));
            On<ProtoJMGetAccountEquityReq>(d, (c, user, r, id) =>
            {
                // When the login is the own account of an active or paused copying, the equity
                // comes from the book. Otherwise it is that account's balance, or 0 when the user
                // has no account with that login. The account lookup ignores the plant.
                var follower = Copying(user, r.PlantId, r.TraderLogin);
                var account = user.Accounts.FirstOrDefault(a => a.Login == r.TraderLogin);
                c.Send(new ProtoJMGetAccountEquityRes { Equity = follower != null ? _book.Equity(follower) : account?.Balance ?? 0 }, id);
            });
            // A copying's own account can give back its equity (its money is kept on the follower).
            On<ProtoJMAvailableFundsReq>(d, (c, user, r, id) =>
            {
                var follower = Copying(user, r.PlantId, r.TraderLogin);
                var account = user.Accounts.FirstOrDefault(a => a.Login == r.TraderLogin);
                c.Send(new ProtoJMAvailableFundsRes { FreeMargin = follower != null ? _book.Equity(follower) : account?.Balance ?? 0 }, id);
            });
            On<ProtoJMGetAllTimeTWRoiByTraderReq>(d, (c, user, r, id) =>
            {
                // Time-weighted ROI up to now, or 0 when the login copies nothing.
                var follower = Copying(user, r.PlantId, r.TraderLogin);
                c.Send(new ProtoJMGetAllTimeTWRoiByTraderRes
                {
                    TraderAllTimeTWRoi = follower == null ? 0 : _book.TimeWeightedRoi(follower, CopyBook.Now)
                }, id);
            });
            On<ProtoJMTWRoiByTraderReq>(d, (c, user, r, id) =>
            {
                var response = new ProtoJMTWRoiByTraderRes();
                // Each trader that is an active or paused copying gets one point a day. Points run
                // from the later of FromTimestamp and the start of its first period (StartMs when
                // it has none) up to ToTimestamp, or to now when that is 0 or less. Other traders
                // add nothing.
                foreach (var trader in r.Trader)
                {
                    var follower = Copying(user, trader.PlantId, trader.TraderLogin);
                    if (follower != null)
                        response.Roi.AddRange(Days(Math.Max(r.FromTimestamp, follower.Periods.FirstOrDefault()?.StartMs ?? follower.StartMs), r.ToTimestamp > 0 ? r.ToTimestamp : CopyBook.Now)
                            .Select(ms => new ProtoJMTWRoiByTrader { Timestamp = ms, TraderTimeWeightedRoi = _book.TimeWeightedRoi(follower, ms) }));
                }
                c.Send(response, id);
            });
            d.On<ProtoJMTWRoiByProviderReq>((c, r, id) =>
            {
                var response = new ProtoJMTWRoiByProviderRes();
                // Only providers listed in the request give rows, and a missing list gives none.
                // Each row is the ROI from the provider's creation to that day, and days start no
                // earlier than the creation.
                foreach (var provider in _book.Providers.Where(p => r.StrategyProviderId?.Contains(p.Id) == true))
                    response.Roi.AddRange(Days(Math.Max(r.FromTimestamp, provider.CreatedMs), CopyBook.Now).Select(ms => new ProtoJMTWRoiByProvider
                    {
                        Timestamp = ms, StrategyProviderId = provider.Id, ProviderTimeWeightedRoi = CopyBook.Roi(provider, provider.CreatedMs, ms)
                    }));
                c.Send(response, id);
            });
            d.On<ProtoJMGetProviderFinancialHistoryReq>((c, r, id) => WithProvider(c, id, r.StrategyProviderId, provider =>
            {
                var response = new ProtoJMGetProviderFinancialHistoryRes();
                // One point per provider deal closed between FromTimestamp and now, at its close
                // time and with the balance after it.
                response.FinancialHistoryCommissionAdjusted.AddRange(CopyBook.Closed(provider, r.FromTimestamp, CopyBook.Now)
                    .Select(deal => History(deal.CloseMs, deal.BalanceAfter)));
                c.Send(response, id);
            }));
            On<ProtoJMGetTraderFinancialHistoryReq>(d, (c, user, r, id) =>
            {
                var response = new ProtoJMGetTraderFinancialHistoryRes();
                var follower = Copying(user, r.PlantId, r.TraderLogin);
                if (follower != null)
                    response.FinancialHistory.AddRange(_book.CopiedDeals(follower).Where(copied => copied.Deal.CloseMs >= r.FromTimestamp)
                        .Select(copied => History(copied.Deal.CloseMs, _book.EquityAt(follower, copied.Deal.CloseMs))));
                c.Send(response, id);
            });
            d.On<ProtoJMGetProviderFollowersStatsReq>((c, r, id) => WithProvider(c, id, r.StrategyProviderId, provider =>
            {
                // The active count goes wholly into either the live or the demo field, by the
                // provider's Live flag. The all-time count includes followers of every status,
                // from every user in the book.
                var active = _book.ActiveFollowers(provider, CopyBook.Now);
                c.Send(new ProtoJMGetProviderFollowersStatsRes
                {
                    ActiveLiveFollowersCount = provider.Live ? active : 0, ActiveDemoFollowersCount = provider.Live ? 0 : active,
                    AllTimeActiveFollowersCount = _book.AllFollowers.Count(pair => pair.Follower.ProviderId == provider.Id)
                }, id);
            }));
            d.On<ProtoJMGetFollowersChartReq>((c, r, id) => WithProvider(c, id, r.StrategyProviderId, provider =>
            {
                var response = new ProtoJMGetFollowersChartRes();
                // Days run from the later of FromTimestamp and the creation time to ToTimestamp
                // capped at now, or to now when ToTimestamp is 0 or less.
                response.FollowersChart.AddRange(Days(Math.Max(r.FromTimestamp, provider.CreatedMs), r.ToTimestamp > 0 ? Math.Min(r.ToTimestamp, CopyBook.Now) : CopyBook.Now)
                    .Select(ms => new ProtoJMFollowersChart
                    {
                        Timestamp = ms, LiveFollowersCount = provider.Live ? _book.ActiveFollowers(provider, ms) : 0,
                        DemoFollowersCount = provider.Live ? 0 : _book.ActiveFollowers(provider, ms)
                    }));
                c.Send(response, id);
            }));
            d.On<ProtoJMGetStrategyInitialBalanceReq>((c, r, id) => WithProvider(c, id, r.StrategyProviderId,
                provider => c.Send(new ProtoJMGetStrategyInitialBalanceRes { Balance = provider.InitialBalance }, id)));
            On<ProtoJMGetTraderInitialBalanceReq>(d, (c, user, r, id) => WithFollower(c, user, id, r.StrategyFollowerId,
                follower => c.Send(new ProtoJMGetTraderInitialBalanceRes { Balance = follower.InitialInvestment }, id)));
            d.On<ProtoJMGetConversionRateReq>((c, r, id) =>
            {
                var from = MarketData.Asset(r.FromAsset);
                var to = MarketData.Asset(r.ToAsset);
                // Identical asset names give 1 without a lookup, and an unknown asset gives 0. Any
                // rate of 0 or less is answered with ASSET_NOT_FOUND. Otherwise the rate is what
                // Convert makes of one unit of the source asset.
                var rate = r.FromAsset == r.ToAsset ? 1.0 : from == null || to == null ? 0 : (double)Market.Of(_state).Convert(1m, from.Id, to.Id);
                if (rate <= 0)
                    c.SendError(id, "ASSET_NOT_FOUND", "No rate between " + r.FromAsset + " and " + r.ToAsset);
                else
                    c.Send(new ProtoJMGetConversionRateRes { Rate = rate }, id);
            });
            d.On<ProtoJMProviderPositionListReq>((c, r, id) => WithProvider(c, id, r.StrategyProviderId, provider =>
            {
                var response = new ProtoJMProviderPositionListRes();
                // The provider's open deals at their full volume and profit.
                response.Position.AddRange(CopyBook.Open(provider).Select(deal => Position(deal, deal.Volume, deal.Profit)));
                c.Send(response, id);
            }));
            On<ProtoJMTraderPositionListReq>(d, (c, user, r, id) =>
            {
                var response = new ProtoJMTraderPositionListRes();
                var follower = Copying(user, r.PlantId, r.TraderLogin);
                // Only an active copying (status 1) has positions: the provider's open deals, with
                // volume and profit divided by the follower's Scale and truncated. Example: Scale
                // 10 and volume 100000 give 10000.
                if (follower?.Status == 1)
                    response.Position.AddRange(CopyBook.Open(_book.Provider(follower.ProviderId))
                        .Select(deal => Position(deal, (long)(deal.Volume / follower.Scale), (long)(deal.Profit / follower.Scale))));
                c.Send(response, id);
            });
            d.On<ProtoJMStrategyProviderDealListReq>((c, r, id) => WithProvider(c, id, r.StrategyProviderId, provider =>
            {
                var response = new ProtoJMStrategyProviderDealListRes();
                // Every provider deal at its own volume and profit; Deals splits each one into an
                // opening entry and a closing entry.
                response.Deal.AddRange(Deals(provider.Deals.Select(deal => (deal, deal.Volume, deal.Profit)), r.ClosingDealsOnly, r.FromTimestamp, r.Limit));
                c.Send(response, id);
            }));
            On<ProtoJMTraderAccountDealListReq>(d, (c, user, r, id) =>
            {
                var response = new ProtoJMTraderAccountDealListRes();
                var follower = Copying(user, r.PlantId, r.TraderLogin);
                if (follower != null)
                    response.Deal.AddRange(Deals(_book.CopiedDeals(follower), r.ClosingDealsOnly, r.FromTimestamp, r.Limit));
                c.Send(response, id);
            });
            d.On<ProtoJMProviderStatisticsReq>((c, r, id) => WithProvider(c, id, r.StrategyProviderId, provider =>
            {
                var response = new ProtoJMProviderStatisticsRes();
                // Statistics of provider deals closed between FromDate and ToDate, or up to now
                // when ToDate is 0 or less.
                response.Statistic.AddRange(Statistics(CopyBook.Closed(provider, r.FromDate, r.ToDate > 0 ? r.ToDate : CopyBook.Now).Select(deal => (deal, deal.Volume, deal.Profit))));
                c.Send(response, id);
            }));
            On<ProtoJMTraderStatisticsReq>(d, (c, user, r, id) => WithFollower(c, user, id, r.StrategyFollowerId, follower =>
            {
                var response = new ProtoJMTraderStatisticsRes();
                // The same window applied to the follower's copied deals: a ToDate of 0 or less
                // leaves the end open.
                response.Statistic.AddRange(Statistics(_book.CopiedDeals(follower).Where(copied => copied.Deal.CloseMs >= r.FromDate && (r.ToDate <= 0 || copied.Deal.CloseMs <= r.ToDate))));
                c.Send(response, id);
            }));
            d.On<ProtoJMSubscribeProviderExecutionEventsReq>((c, r, id) => WithProvider(c, id, r.StrategyProviderId, provider =>
            {
                _book.Subscribe(c, provider.Id, true);
                c.Send(new ProtoJMSubscribeProviderExecutionEventsRes(), id);
            }));
            d.On<ProtoJMUnsubscribeProviderExecutionEventsReq>((c, r, id) =>
            {
                // Unlike subscribing, this makes no check that the provider exists, so any id is
                // answered with success.
                _book.Subscribe(c, r.StrategyProviderId, false);
                c.Send(new ProtoJMUnsubscribeProviderExecutionEventsRes(), id);
            });
        }

        private void CreateFollower(Connection c, User user, ProtoJMCreateFollowerReq r, string id)
        {
            // Checks run in order, each with its own error. The strategy must exist and the
            // account must exist on the given plant. The account must not itself be a copying's
            // account, and it must not already copy this strategy. The deposit must fit its
            // balance. Only then is a child account made, the follower added, the deposit moved
            // and copying started.
            var provider = _book.Provider(r.StrategyProviderId);
            var account = user.Accounts.FirstOrDefault(a => a.Login == r.TraderLogin && a.PlantId == r.PlantId);
            if (provider == null || account == null)
            {
                c.SendError(id, "JM_NOT_FOUND", provider == null ? "No such strategy" : "No such trading account");
                return;
            }
            if (account.ParentAccountId > 0)
            {
                c.SendError(id, "CH_FOLLOWING_NOT_ALLOWED", "A copying's account copies no other strategy");
                return;
            }
            // Account(user, f) resolves each existing copying to its source account. A second
            // copying of the same strategy from this account is therefore refused unless the
            // earlier one is closed (status 2).
            if (user.Followers.Any(f => f.ProviderId == provider.Id && f.Status != 2 && Account(user, f) == account))
            {
                c.SendError(id, "CH_FOLLOWING_NOT_ALLOWED", "This account already copies this strategy");
                return;
            }
            // The deposit must be positive and at most the balance: with a balance of 500, a
            // deposit of 500 passes and 501 fails.
            if (r.Deposit <= 0 || r.Deposit > account.Balance)
            {
                c.SendError(id, NotEnoughMoney, "Not enough money on the account");
                return;
            }
            // The copying trades on an account of its own, under the account its money comes from.
            var number = _state.NextId();
            // NextId gives both the account's Id and its Login. The account inherits the source
            // account's broker, plant, environment, currency and leverage. ParentAccountId ties it
            // back, so Account can find where the money returns.
            var copyAccount = new TraderAccount
            {
                Id = number, Login = number, Token = IdentityModule.NewToken(), BrokerName = account.BrokerName, PlantId = account.PlantId,
                Environment = account.Environment, Live = account.Live, DepositCurrency = account.DepositCurrency, Leverage = account.Leverage,
                RegistrationMs = CopyBook.Now, ParentAccountId = account.Id
            };
            user.Accounts.Add(copyAccount);
            var follower = new CopyFollower
            {
                Id = _book.AllFollowers.Select(pair => pair.Follower.Id).DefaultIfEmpty(70_000).Max() + 1, ProviderId = provider.Id,
                Login = copyAccount.Login, PlantId = copyAccount.PlantId, Environment = copyAccount.Environment,
                Invested = r.Deposit, InitialInvestment = r.Deposit, EquityStopLoss = r.AccountSlEquityThreshold
            };
            user.Followers.Add(follower);
            // The deposit leaves the source account before _book.Start, with Invested already
            // holding it.
            OrderEngine.Of(_state).ChangeBalance(account, -r.Deposit, "Copy investment: " + provider.Name);
            _book.Start(follower);
            _state.Save();
            // The new account's event is pushed before the reply, and the follower's event after
            // it.
            EventFeed.Push(_state, user, new ProtoCHTraderAccountUpdateEvent { Action = ProtoCHTraderAccountUpdateAction.Added, PellaroTraderAccount = IdentityModule.ToProto(copyAccount) });
            c.Send(new ProtoJMCreateFollowerRes { StrategyFollowerId = follower.Id }, id);
            EventFeed.Push(_state, user, new ProtoJMCreateFollowerEvent { Follower = ToProto(follower) });
            EventFeed.Of(_state).Add(user, ProtoBlotterItemType.CopyFollowingCreated, FollowingItem(follower, r.Deposit), follower.Login, account.BrokerName);
        }

        /// <summary>After a change of a follower: saved, answered, its event and an execution event of its account (its
        /// equity may have changed) pushed and, when given, a feed item.</summary>
        private void Changed(Connection c, User user, CopyFollower follower, string id, IHasPayloadType response, ProtoBlotterItemType? feedType, long investment)
        {
            _state.Save();
            c.Send(response, id);
            EventFeed.Push(_state, user, new ProtoJMFollowerEvent { Follower = ToProto(follower) });
            EventFeed.Push(_state, user, new ProtoJMTradingExecutionEvent { PlantId = follower.PlantId, TraderLogin = follower.Login });
            // A null feed type adds no feed item, as for changes of funds, stop loss and
            // statements. Stop and restart pass a feed type along with the equity.
            if (feedType != null)
                EventFeed.Of(_state).Add(user, feedType.Value, FollowingItem(follower, investment), follower.Login, Account(user, follower)?.BrokerName);
        }

        private void CheckStopLosses(User user)
        {
            // ToList runs _book.CheckStopLoss on every follower before the loop starts. Each
            // follower it returns true for gets a save and a CopyFollowingStopped feed item with
            // its equity at that point.
            foreach (var follower in user.Followers.Where(_book.CheckStopLoss).ToList())
            {
                _state.Save();
                EventFeed.Of(_state).Add(user, ProtoBlotterItemType.CopyFollowingStopped, FollowingItem(follower, _book.Equity(follower)), follower.Login);
            }
        }

        /// <summary>Money in (or out) of a follower: the deals so far are settled, and later ones scaled to the new equity.</summary>
        private void Rebase(CopyFollower follower, long amount)
        {
            // An active copying is paused (3) and restarted around the change, so the book settles
            // its deals at the old size. A paused one only has Invested changed and takes the new
            // amount at its next start. Example: an active copying with Invested 1000 plus 500
            // gives a stop, Invested 1500, then a start.
            var active = follower.Status == 1;
            if (active)
                _book.Stop(follower, 3);
            follower.Invested += amount;
            if (active)
                _book.Start(follower);
        }

        private IEnumerable<CopyProvider> Search(ProtoJMStrategyProviderSearchReq r)
        {
            var now = CopyBook.Now;
            // Start of the ROI window, looked up in RoiPeriodDays by the request's RoiPeriod. For
            // example, RoiPeriod 1 gives 7 days before now. An unknown index gives 0 days, an
            // empty window.
            var roiFromMs = now - At(RoiPeriodDays, r.RoiPeriod) * CopyBook.DayMs;
            // Only providers owned by the request's UserId are considered. AccountType 0 keeps all
            // of them, 2 keeps live ones and any other value keeps demo ones. The query is lazy,
            // so Roi and ActiveFollowers are worked out again by the sort and each time the result
            // is enumerated.
            var found = _book.Providers.Where(p => p.OwnerUserId == r.UserId)
                .Where(p => string.IsNullOrEmpty(r.SearchText) || p.Name.Contains(r.SearchText, StringComparison.OrdinalIgnoreCase))
                .Where(p => r.AccountType == 0 || p.Live == (r.AccountType == 2))
                .Where(p => now - p.CreatedMs >= At(AgeFilter, r.Age) * CopyBook.DayMs)
                .Where(p => CopyBook.Roi(p, roiFromMs, now) >= At(RoiFilter, r.Roi))
                .Where(p => _book.ActiveFollowers(p, now) >= At(FollowersFilter, r.FollowersAmount))
                .Where(p => _book.FundsInManagement(p) / 100 >= At(FundsFilter, r.FundsInManagement));
            // The ROI sort uses the same window as the filter, and the follower sort breaks ties
            // by Id. The bubble-score sort uses a 91-day ROI. Any other value sorts by Id,
            // ascending.
            return r.SortingType switch
            {
                ProtoJMSearchSortingType.JSortRoiHigh => found.OrderByDescending(p => CopyBook.Roi(p, roiFromMs, now)),
                ProtoJMSearchSortingType.JSortFollowerHigh => found.OrderByDescending(p => _book.ActiveFollowers(p, now)).ThenBy(p => p.Id),
                ProtoJMSearchSortingType.JSortBubbleScoreHigh => found.OrderByDescending(p => CopyBook.Roi(p, now - 91 * CopyBook.DayMs, now)),
                _ => found.OrderBy(p => p.Id)
            };
        }

        /// <summary>
        /// An out-of-range index, negative included, gives 0 rather than throwing.
        /// </summary>
        private static long At(long[] table, int index) => index >= 0 && index < table.Length ? table[index] : 0;

        private static long At(int[] table, int index) => index >= 0 && index < table.Length ? table[index] : 0;

        private static IEnumerable<long> Days(long fromMs, long toMs)
        {
            // Yields fromMs and each following day while it is before toMs, then toMs itself.
            // Example: from 0 to 2.5 days gives 0, 1, 2 and 2.5 days. When fromMs is not before
            // toMs, only toMs comes out.
            for (var ms = fromMs; ms < toMs; ms += CopyBook.DayMs)
                yield return ms;
            yield return toMs;
        }

        /// <summary>
        /// Balance, min equity and max equity all take the one equity value, giving a flat point.
        /// </summary>
        private static ProtoJMFinancialHistory History(long ms, long equity) =>
            new ProtoJMFinancialHistory { Timestamp = ms, Equity = equity, Balance = equity, MinEquity = equity, MaxEquity = equity };

        private static IEnumerable<ProtoJMDeal> Deals(IEnumerable<(CopyDeal Deal, long Volume, long Profit)> deals, bool closingOnly, long fromMs, int limit)
        {
            // Every deal is reported as EURUSD, whatever it was.
            var symbol = MarketData.Symbols.First(s => s.Name == "EURUSD");
            var result = new List<ProtoJMDeal>();
            foreach (var (deal, volume, profit) in deals)
            {
                // Prices are kept as integers in units of 1/100,000, so 110000 becomes 1.1. Side 1
                // is buy and 2 is sell. The base-to-USD rate is simply the execution price.
                ProtoJMDeal Make(long dealId, bool isBuy, long price, long ms) => new ProtoJMDeal
                {
                    Symbol = EurUsd(),
                    DealId = dealId, PositionId = deal.PositionId, Status = ProtoJMDealStatus.Filled, TradeSide = (ProtoCMTradeSide)(isBuy ? 1 : 2),
                    FilledVolume = volume, LotSize = symbol.LotSize / 100, BaseToUsdConversionRate = price / 100_000.0, ExecutionPrice = price / 100_000.0,
                    CreateTimestamp = ms, ExecutionTimestamp = ms, DealStatus = Core.Protobuf.Server.Common.ProtoDealStatus.Filled, SymbolId = symbol.Id
                };
                // A closing entry needs the deal to be closed by now and at or after fromMs. Its
                // id is PositionId * 2 + 1 and its side is the opposite of the deal's, so position
                // 7 closes as deal 15.
                if (deal.CloseMs <= CopyBook.Now && deal.CloseMs >= fromMs)
                {
                    var closing = Make(deal.PositionId * 2 + 1, !deal.IsBuy, deal.ExitPrice, deal.CloseMs);
                    closing.ClosePositionDetail = new ProtoJMClosePositionDetail
                    {
                        Profit = profit, NetProfit = profit, ClosedVolume = volume, EntryPrice = deal.EntryPrice / 100_000.0, PositionOpenTimestamp = deal.OpenMs
                    };
                    result.Add(closing);
                }
                // The opening entry, with id PositionId * 2 (14 for position 7), is added unless
                // only closing deals are asked for, and only when its open time lies between
                // fromMs and now.
                if (!closingOnly && deal.OpenMs >= fromMs && deal.OpenMs <= CopyBook.Now)
                    result.Add(Make(deal.PositionId * 2, deal.IsBuy, deal.EntryPrice, deal.OpenMs));
            }
            // Newest execution first, then Limit applies; a Limit of 0 or less means all.
            return result.OrderByDescending(deal => deal.ExecutionTimestamp).Take(limit > 0 ? limit : int.MaxValue);
        }

        private static ProtoCHSymbol EurUsd()
        {
            var symbol = MarketData.Symbols.First(s => s.Name == "EURUSD");
            return new ProtoCHSymbol { Digits = symbol.Digits, PipPosition = symbol.PipPosition, SymbolName = symbol.Name, Description = symbol.Description, BaseAssetName = "EUR" };
        }

        /// <summary>An open deal as a position of the volume given; its profit so far is the deal's, as far as its time has run.</summary>
        private static ProtoCHPosition Position(CopyDeal deal, long volume, long profit)
        {
            // The profit grows linearly over the deal's life, by the share of time elapsed from
            // open to now. Example: a profit of 1000 on a ten-hour deal opened four hours ago
            // gives 400.
            var made = (long)(profit * (double)(CopyBook.Now - deal.OpenMs) / (deal.CloseMs - deal.OpenMs));
            return new ProtoCHPosition
            {
                PositionId = deal.PositionId, Symbol = EurUsd(), TradeSide = (ProtoCMTradeSide)(deal.IsBuy ? 1 : 2), Volume = volume,
                EntryPrice = deal.EntryPrice, Profit = made, NetProfit = made, DepositCurrency = "USD", MoneyDigits = 2,
                OpenTimestamp = deal.OpenMs, LastUpdateTimestamp = deal.OpenMs
            };
        }

        /// <summary>One statistics row a day with closed deals, split by side.</summary>
        private static IEnumerable<ProtoJMTraderStatistics> Statistics(IEnumerable<(CopyDeal Deal, long Volume, long Profit)> deals)
        {
            var symbolId = MarketData.Symbols.First(s => s.Name == "EURUSD").Id;
            // Deals are grouped by close time rounded down to a whole DayMs, so a close at 1.5
            // days falls in the row dated 1 day.
            return deals.GroupBy(copied => copied.Deal.CloseMs / CopyBook.DayMs * CopyBook.DayMs).Select(day =>
            {
                var row = new ProtoJMTraderStatistics { SymbolId = symbolId, Date = day.Key };
                foreach (var (deal, volume, profit) in day)
                {
                    // Price moves are in units of 1/100,000, so 10 units make one pip. An entry of
                    // 110000 and an exit of 110250 give 25 pips, signed by the profit (0 for a
                    // zero profit).
                    var pips = Math.Abs(deal.ExitPrice - deal.EntryPrice) / 10 * Math.Sign(profit);
                    var hours = (deal.CloseMs - deal.OpenMs) / 1000;
                    // Integer steps run left to right: a volume of 100000 at an entry of 110000
                    // gives 1000, then 110000000, then 1100, then 110000.
                    var usd = volume / 100 * deal.EntryPrice / 100_000 * 100;
                    if (deal.IsBuy)
                    {
                        // A zero profit counts as a win. The largest loss starts at 0 and keeps
                        // the most negative profit.
                        if (profit >= 0) { row.PositiveNetProfitLong += profit; row.WinningTradesLong++; row.LargestWinningTradeLong = Math.Max(row.LargestWinningTradeLong, profit); }
                        else { row.NegativeNetProfitLong += profit; row.LosingTradesLong++; row.LargestLosingTradeLong = Math.Min(row.LargestLosingTradeLong, profit); }
                        row.TotalPipsWonLong += pips; row.AverageTradeDurationLong = hours; row.UsdVolumeTradedLong += usd;
                    }
                    else
                    {
                        if (profit >= 0) { row.PositiveNetProfitShort += profit; row.WinningTradesShort++; row.LargestWinningTradeShort = Math.Max(row.LargestWinningTradeShort, profit); }
                        else { row.NegativeNetProfitShort += profit; row.LosingTradesShort++; row.LargestLosingTradeShort = Math.Min(row.LargestLosingTradeShort, profit); }
                        row.TotalPipsWonShort += pips; row.AverageTradeDurationShort = hours; row.UsdVolumeTradedShort += usd;
                    }
                }
                return row;
            });
        }

        private ProtoJMStrategyProvider ToProto(CopyProvider provider)
        {
            var now = CopyBook.Now;
            // Fees and commission are always 0, the currency is USD with 2 digits, leverage is
            // 10,000 cents and the minimum investment is 10,000. Balance is the provider's equity
            // now.
            var proto = new ProtoJMStrategyProvider
            {
                StrategyProviderId = provider.Id, StrategyProviderName = provider.Name, Description = provider.Description, UserNickname = provider.Name,
                Balance = CopyBook.EquityAt(provider, now), CommissionRate = 0, DepositCurrency = "USD", DepositCurrencyDigits = 2, MoneyDigits = 2,
                LeverageInCents = 10_000, Live = provider.Live, LiveOnly = false, TraderLogin = provider.Login, PlantId = CopyBook.PlantId,
                Environment = provider.Live ? "live" : "demo", ManagementFee = 0, PerformanceFee = 0, MinInvestment = 10_000, MinInvestmentInUsd = 10_000,
                MirroringFundsInUsd = _book.FundsInManagement(provider), TraderRegistrationTimestamp = provider.CreatedMs,
                UtcCreateTimestamp = provider.CreatedMs, PlantStatus = ProtoJMPlantStatus.Copy, Status = ProtoJMProviderStatus.Activated
            };
            // One ROI for each RoiFrames window, all of them ending now.
            proto.PeriodTWRoi.AddRange(RoiFrames.Select(frame => new ProtoJMPeriodTWRoi
            {
                TimeFrameRoi = frame.Frame, Roi = CopyBook.Roi(provider, now - frame.Days * CopyBook.DayMs, now)
            }));
            return proto;
        }

        /// <summary>
        /// Status goes into the proto enum by its number, as it is.
        /// </summary>
        private ProtoJMFollower ToProto(CopyFollower follower) => new ProtoJMFollower
        {
            StrategyFollowerId = follower.Id, StrategyProviderId = follower.ProviderId, StrategyProviderName = _book.Provider(follower.ProviderId)?.Name,
            FollowerStatus = (ProtoCHStrategyFollowerStatus)follower.Status, PlantId = follower.PlantId, TraderLogin = follower.Login,
            Environment = follower.Environment, AccountSlEquityThreshold = follower.EquityStopLoss, StartCopingTimestamp = follower.StartMs,
            SendOwnStatement = follower.SendOwnStatement
        };

        private ProtoBlotterCopyFollowingItem FollowingItem(CopyFollower follower, long investment)
        {
            // The provider may be gone, which leaves the name null and the ROI 0. AllTimeTWRoi is
            // the all-life ROI divided by 100, unlike other replies, which carry CopyBook.Roi
            // unscaled.
            var provider = _book.Provider(follower.ProviderId);
            return new ProtoBlotterCopyFollowingItem
            {
                TraderLogin = follower.Login, StrategyProviderId = follower.ProviderId, StrategyProviderName = provider?.Name, Investment = investment,
                MoneyDigits = 2, DepositCurrency = "USD", AllTimeTWRoi = provider == null ? 0 : CopyBook.Roi(provider, provider.CreatedMs, CopyBook.Now) / 100
            };
        }

        /// <summary>The account the follower's money comes from and goes back to: its own account's parent (or, for a
        /// follower that copies straight into an account, that account).</summary>
        private static TraderAccount Account(User user, CopyFollower follower)
        {
            // The own account is found by login and plant. One with a parent yields the parent, or
            // null when the parent is gone. One without a parent is itself the source.
            var own = user.Accounts.FirstOrDefault(a => a.Login == follower.Login && a.PlantId == follower.PlantId);
            return own?.ParentAccountId > 0 ? user.Accounts.FirstOrDefault(a => a.Id == own.ParentAccountId) : own;
        }

        /// <summary>The follower that copies into the account (active or paused).</summary>
        private static CopyFollower Copying(User user, string plantId, long login) =>
            user.Followers.FirstOrDefault(f => f.Login == login && f.PlantId == plantId && f.Status != 2);

        private void WithProvider(Connection c, string id, long providerId, Action<CopyProvider> action)
        {
            // An unknown id is answered with JM_NOT_FOUND, and the action never runs.
            var provider = _book.Provider(providerId);
            if (provider == null)
                c.SendError(id, "JM_NOT_FOUND", "No such strategy");
            else
                action(provider);
        }

        private static void WithFollower(Connection c, User user, string id, long followerId, Action<CopyFollower> action)
        {
            // Only the signed-in user's followers are searched, so another user's follower id
            // gives JM_NOT_FOUND. A follower of any status is accepted.
            var follower = user.Followers.FirstOrDefault(f => f.Id == followerId);
            if (follower == null)
                c.SendError(id, "JM_NOT_FOUND", "No such copying");
            else
                action(follower);
        }

        /// <summary>A request of a signed-in user (others are refused).</summary>
        private static void On<TReq>(Dispatcher d, Action<Connection, User, TReq, string> handler) where TReq : IHasPayloadType, new() =>
            d.On<TReq>((c, r, id) =>
            {
                // c.User is read at each request, so a connection that signs in later is served
                // from then on.
                if (c.User == null)
                    c.SendError(id, "NOT_AUTHORIZED", "Sign in first");
                else
                    handler(c, c.User, r, id);
            });
    }
}
