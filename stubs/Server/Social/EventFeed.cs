// Stand-in server (stubs/Server/Social): the events feed ("blotter", payloads 8000+). Each user's feed holds what
// happened to them: deals and balance changes of their accounts (raised by the trading order engine), copy events,
// account creation and the broker's messages that the server holds. Items are kept with the user (users.json) and
// listed newest first through the filter the app saved; a new item is also pushed to the user's hub connections.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.Protobuf.Blotter;
using Core.Protobuf.Server.Common;
using ProtoBuf;

namespace Server
{
    public sealed partial class User
    {
        public List<FeedItem> Feed { get; set; } = new List<FeedItem>();
        /// <summary>The app's feed filter (a serialized ProtoBlotterFilter, base64), or null for none.</summary>
        public string FeedFilter { get; set; }
    }

    public sealed class FeedItem
    {
        public long Id { get; set; }
        public long TimeMs { get; set; }
        /// <summary>ProtoBlotterItemType.</summary>
        public int Type { get; set; }
        /// <summary>The trader login the item is about, 0 for none.</summary>
        public long Login { get; set; }
        public string BrokerName { get; set; }
        /// <summary>The serialized payload message, base64.</summary>
        public string Payload { get; set; }
    }

    public sealed class EventFeed
    {
        /// <summary>
        /// Messages of the broker that every user's feed shows (title, summary, and for a trade idea the symbol and side of
        /// the order it proposes), dated at the user's sign-up.
        /// </summary>
        public static readonly (string Title, string Summary, string SymbolName, ProtoTradeSide TradeSide)[] BrokerMessages =
        {
            ("Welcome to brightmoor", "Your account is ready: try the markets on demo, copy a strategy or invite a friend.", null, ProtoTradeSide.Buy),
            ("Trade idea: sell EURUSD", "The euro looks stretched against the dollar: our desk would sell EURUSD.", "EURUSD", ProtoTradeSide.Sell),
        };

        private readonly ServerState _state;
        private long _lastId;

        public EventFeed(ServerState state)
        {
            _state = state;
            _lastId = state.Users.SelectMany(user => user.Feed).Select(item => item.Id).DefaultIfEmpty(0).Max();
            var engine = OrderEngine.Of(state);
            engine.DealExecuted += OnDeal;
            engine.BalanceChanged += OnBalanceChanged;
            engine.OrderRejected += OnOrderRejected;
        }

        public static EventFeed Of(ServerState state)
        {
            lock (state)
            {
                var feed = state.Get<EventFeed>();
                if (feed == null)
                    state.Set(feed = new EventFeed(state));
                return feed;
            }
        }

        /// <summary>Sends a message to every hub connection of the user.</summary>
        public static void Push(ServerState state, User user, Core.Protobuf.Common.IHasPayloadType message)
        {
            foreach (var connection in state.Connections.Where(c => c.Kind == ConnectionKind.Hub && c.User?.Id == user.Id))
                connection.Send(message);
        }

        public FeedItem Add(User user, ProtoBlotterItemType type, object payload, long login = 0, string brokerName = null, long timeMs = 0)
        {
            FeedItem item;
            lock (user.Feed)
            {
                item = new FeedItem
                {
                    Id = ++_lastId, TimeMs = timeMs > 0 ? timeMs : DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), Type = (int)type,
                    Login = login, BrokerName = brokerName, Payload = Convert.ToBase64String(Serialize(payload))
                };
                user.Feed.Add(item);
            }
            _state.Save();
            if (Passes(item, Filter(user)))
                Push(_state, user, new ProtoBlotterItemEvent { Item = ToProto(item) });
            return item;
        }

        /// <summary>The user's items through the saved filter, newest first, older than the given item when it is set.</summary>
        public List<ProtoBlotterItem> List(User user, long olderThanItemId, int limit)
        {
            AddMissing(user);
            var filter = Filter(user);
            List<FeedItem> items;
            lock (user.Feed)
            {
                items = user.Feed.Where(item => Passes(item, filter)).OrderByDescending(item => item.TimeMs).ThenByDescending(item => item.Id).ToList();
            }
            var older = olderThanItemId > 0 ? items.FirstOrDefault(item => item.Id == olderThanItemId) : null;
            if (older != null)
                items = items.Where(item => item.TimeMs < older.TimeMs || (item.TimeMs == older.TimeMs && item.Id < older.Id)).ToList();
            return items.Take(limit > 0 ? limit : 50).Select(ToProto).ToList();
        }

        public static ProtoBlotterFilter Filter(User user) =>
            user.FeedFilter == null ? new ProtoBlotterFilter() : Deserialize<ProtoBlotterFilter>(Convert.FromBase64String(user.FeedFilter));

        public static void SetFilter(User user, ProtoBlotterFilter filter) => user.FeedFilter = Convert.ToBase64String(Serialize(filter ?? new ProtoBlotterFilter()));

        private static bool Passes(FeedItem item, ProtoBlotterFilter filter)
        {
            if (filter.ExcludedTypes.Contains((ProtoBlotterItemType)item.Type))
                return false;
            if (item.Type == (int)ProtoBlotterItemType.BrokerMessage)
                return !filter.BrokerMessage.Any(message => message.BrokerName == item.BrokerName && !message.IsEnabled);
            if (item.Login == 0)
                return true;
            if (filter.TradingAccountBlackList.Any(account => account.TraderLogin == item.Login))
                return false;
            return filter.TradingAccountWhiteList.Count == 0 || filter.TradingAccountWhiteList.Any(account => account.TraderLogin == item.Login);
        }

        /// <summary>Account creation and the broker's messages enter a user's feed when it is first read after they happened.</summary>
        private void AddMissing(User user)
        {
            foreach (var account in user.Accounts.Where(a => !user.Feed.Any(item => item.Type == (int)ProtoBlotterItemType.AccountCreated && item.Login == a.Login)).ToList())
            {
                Add(user, ProtoBlotterItemType.AccountCreated, new ProtoBlotterAccountCreateItem
                {
                    TraderLogin = account.Login, Live = account.Live, DepositCurrency = account.DepositCurrency, LeverageInCents = account.Leverage * 100L,
                    TraderAccountType = Identity.IdentityModule.ToProto(account).TraderAccountType
                }, account.Login, account.BrokerName, account.RegistrationMs);
            }
            foreach (var message in BrokerMessages.Where(m => !user.Feed.Any(item => item.Type == (int)ProtoBlotterItemType.BrokerMessage
                && Deserialize<ProtoBlotterBrokerMessageItem>(Convert.FromBase64String(item.Payload)).Title == m.Title)).ToList())
            {
                Add(user, ProtoBlotterItemType.BrokerMessage, new ProtoBlotterBrokerMessageItem
                    { Title = message.Title, Summary = message.Summary, SymbolName = message.SymbolName, TradeSide = message.TradeSide },
                    0, "brightmoor", user.CreatedMs);
            }
        }

        private void OnDeal(TraderAccount account, TradeDeal deal)
        {
            var user = Owner(account);
            if (user == null)
                return;
            var symbol = MarketData.Symbol(deal.SymbolId);
            Add(user, deal.IsClosing ? ProtoBlotterItemType.PositionClosedByUser : ProtoBlotterItemType.MarketOrderFilled, new ProtoBlotterTradeItem
            {
                TraderLogin = account.Login, PositionId = deal.PositionId, DealId = deal.Id, OrderId = deal.OrderId, SymbolName = symbol?.Name,
                TradeSide = deal.IsBuy ? ProtoTradeSide.Buy : ProtoTradeSide.Sell, Volume = deal.Volume, ExecutionPrice = deal.ExecutionPrice / 100_000.0,
                NetProfit = deal.IsClosing ? deal.GrossProfit - deal.Commission : 0, MoneyDigits = 2
            }, account.Login, account.BrokerName, deal.ExecutionMs);
        }

        private void OnOrderRejected(TraderAccount account, TradeOrder order, long price, string error)
        {
            var user = Owner(account);
            if (user == null)
                return;
            Add(user, ProtoBlotterItemType.OrderRejected, new ProtoBlotterTradeItem
            {
                TraderLogin = account.Login, OrderId = order.Id, SymbolName = MarketData.Symbol(order.SymbolId)?.Name,
                TradeSide = order.IsBuy ? ProtoTradeSide.Buy : ProtoTradeSide.Sell, Volume = order.Volume, ExecutionPrice = price / 100_000.0, ErrorCode = error
            }, account.Login, account.BrokerName);
        }

        private void OnBalanceChanged(TraderAccount account, BalanceChange change)
        {
            var user = Owner(account);
            if (user == null)
                return;
            Add(user, change.Delta >= 0 ? ProtoBlotterItemType.Deposit : ProtoBlotterItemType.PAYMENT_WITHDRAWAL, new ProtoCSBlotterExecutionEvent
            {
                TraderLogin = account.Login,
                DepositWithdraw = new ProtoDepositWithdraw { Delta = change.Delta, Balance = change.BalanceAfter, BalanceHistoryId = change.Id, ExternalNote = change.Note, MoneyDigits = 2 }
            }, account.Login, account.BrokerName, change.TimeMs);
        }

        private User Owner(TraderAccount account) => _state.Users.FirstOrDefault(user => user.Accounts.Any(a => a.Id == account.Id));

        private static ProtoBlotterItem ToProto(FeedItem item) => new ProtoBlotterItem
        {
            ItemId = item.Id, UtcItemTimestamp = item.TimeMs, ItemType = (ProtoBlotterItemType)item.Type, ItemPayload = Convert.FromBase64String(item.Payload)
        };

        public static byte[] Serialize(object message)
        {
            using var stream = new MemoryStream();
            Serializer.NonGeneric.Serialize(stream, message);
            return stream.ToArray();
        }

        public static T Deserialize<T>(byte[] bytes)
        {
            using var stream = new MemoryStream(bytes);
            return Serializer.Deserialize<T>(stream);
        }
    }

    /// <summary>The events feed's requests: items, and the filter the app keeps on the server.</summary>
    public sealed class BlotterModule : IServerModule
    {
        private readonly ServerState _state;

        public BlotterModule(ServerState state)
        {
            _state = state;
            EventFeed.Of(state);
        }

        public void Register(Dispatcher dispatcher)
        {
            dispatcher.On<ProtoBlotterItemListReq>((connection, request, id) =>
            {
                if (connection.User == null)
                {
                    connection.SendError(id, "NOT_AUTHORIZED", "Sign in first");
                    return;
                }
                var response = new ProtoBlotterItemListRes();
                response.Item.AddRange(EventFeed.Of(_state).List(connection.User, request.OlderThanItemId, request.Limit));
                connection.Send(response, id);
            });
            dispatcher.On<ProtoBlotterFilterGetReq>((connection, request, id) =>
            {
                if (connection.User == null)
                {
                    connection.SendError(id, "NOT_AUTHORIZED", "Sign in first");
                    return;
                }
                connection.Send(new ProtoBlotterFilterGetRes { Filter = EventFeed.Filter(connection.User) }, id);
            });
            dispatcher.On<ProtoBlotterFilterUpdateReq>((connection, request, id) =>
            {
                if (connection.User == null)
                {
                    connection.SendError(id, "NOT_AUTHORIZED", "Sign in first");
                    return;
                }
                EventFeed.SetFilter(connection.User, request.Filter);
                _state.Save();
                connection.Send(new ProtoBlotterFilterUpdateRes(), id);
                EventFeed.Push(_state, connection.User, new ProtoBlotterFilterUpdateEvent { Filter = EventFeed.Filter(connection.User) });
            });
        }
    }
}
