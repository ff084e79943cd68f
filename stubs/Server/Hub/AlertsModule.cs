// Stand-in server (stubs/Server/Hub): price alerts (ProtoCHCrudPriceAlertReq 1506/1507), the notifications list
// (1500/1501: e-mail/push settings per notification type, the three margin calls with their levels, price alerts) and its settings (1502, 1504).
// Every change is pushed to the user's hub connections as an update event. Each quote of the trading side is checked
// against the alerts of its symbol; an alert whose condition is met is removed and sent as a triggered
// ProtoCHPriceAlertUpdateEvent.
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.CId.Messages;

namespace Server
{
    public sealed class AlertsModule : IServerModule
    {
        /// <summary>The notification types the settings screen lists (ProtoCHNotificationType but the price alerts).</summary>
        private static readonly ProtoCHNotificationType[] SettingTypes =
        {
            ProtoCHNotificationType.DailyAccountStatus, ProtoCHNotificationType.StopOut, ProtoCHNotificationType.TakeProfit,
            ProtoCHNotificationType.StopLoss, ProtoCHNotificationType.PendingOrderFilled, ProtoCHNotificationType.DepositOrWithdrawal,
            ProtoCHNotificationType.Rate, ProtoCHNotificationType.MarginLevelThreshold1, ProtoCHNotificationType.MarginLevelThreshold2,
            ProtoCHNotificationType.MarginLevelThreshold3
        };

        /// <summary>The margin level (%) of each margin call until the user picks another.</summary>
        private static readonly Dictionary<ProtoCHNotificationType, int> DefaultMarginLevels = new Dictionary<ProtoCHNotificationType, int>
        {
            [ProtoCHNotificationType.MarginLevelThreshold1] = 200, [ProtoCHNotificationType.MarginLevelThreshold2] = 100,
            [ProtoCHNotificationType.MarginLevelThreshold3] = 50
        };

        private readonly ServerState _state;
        private readonly Dictionary<string, double> _lastMids = new Dictionary<string, double>();

        public AlertsModule(ServerState state)
        {
            _state = state;
            state.Set(this);
        }

        public void Register(Dispatcher dispatcher)
        {
            dispatcher.On<ProtoCHNotificationsListReq>((connection, request, id) => CloudModule.Signed(connection, id, user =>
            {
                var response = new ProtoCHNotificationsListRes();
                response.Notification.AddRange(SettingTypes.Select(type => ToProto(type, Setting(user, type))));
                response.MarginCall.AddRange(DefaultMarginLevels.Select(pair => new ProtoCHMarginCall
                {
                    NotificationType = pair.Key, MarginLevelThreshold = user.Hub.MarginCalls.TryGetValue((int)pair.Key, out var level) ? level : pair.Value
                }));
                response.PriceAlert.AddRange(user.Hub.PriceAlerts.Select(ToProto));
                connection.Send(response, id);
            }));
            dispatcher.On<ProtoCHUpdateNotificationReq>((connection, request, id) => CloudModule.Signed(connection, id, user =>
            {
                var notification = request.Notification;
                user.Hub.Notifications[(int)notification.NotificationType] = new NotificationSetting
                {
                    SendEmail = notification.SendEmail, SendPush = notification.SendPush, UpdatedMs = Now()
                };
                _state.Save();
                connection.Send(new ProtoCHUpdateNotificationRes(), id);
                CloudModule.Push(_state, user, new ProtoCHNotificationUpdateEvent
                {
                    Notification = ToProto(notification.NotificationType, Setting(user, notification.NotificationType))
                }, connection);
            }));
            dispatcher.On<ProtoCHMarginCallUpdateReq>((connection, request, id) => CloudModule.Signed(connection, id, user =>
            {
                var marginCall = request.MarginCall;
                user.Hub.MarginCalls[(int)marginCall.NotificationType] = marginCall.MarginLevelThreshold;
                _state.Save();
                connection.Send(new ProtoCHMarginCallUpdateRes(), id);
                CloudModule.Push(_state, user, new ProtoCHMarginCallUpdateEvent
                {
                    MarginCall = new ProtoCHMarginCall
                    {
                        NotificationType = marginCall.NotificationType, MarginLevelThreshold = marginCall.MarginLevelThreshold, UtcLastUpdateTimestamp = Now()
                    }
                }, connection);
            }));
            dispatcher.On<ProtoCHCrudPriceAlertReq>((connection, request, id) => CloudModule.Signed(connection, id, user =>
            {
                // Quotes check the alerts on the trading side's thread.
                lock (user.Hub)
                {
                    Crud(connection, request, id, user);
                }
            }));
        }

        private void Crud(Connection connection, ProtoCHCrudPriceAlertReq request, string id, User user)
        {
            var proto = request.PriceAlert;
            if (proto == null)
            {
                connection.SendError(id, "INVALID_REQUEST", "No price alert");
                return;
            }
            var alert = request.Operation == ProtoCHCrudOperation.Create ? null : user.Hub.PriceAlerts.FirstOrDefault(a => a.Id == proto.Id);
            if (request.Operation != ProtoCHCrudOperation.Create && alert == null)
            {
                connection.SendError(id, "NOT_FOUND", $"No price alert {proto.Id}");
                return;
            }
            switch (request.Operation)
            {
                case ProtoCHCrudOperation.Create:
                    alert = new PriceAlert { Id = ++user.Hub.LastPriceAlertId };
                    Fill(alert, proto);
                    user.Hub.PriceAlerts.Add(alert);
                    break;
                case ProtoCHCrudOperation.Update:
                    Fill(alert, proto);
                    break;
                case ProtoCHCrudOperation.Delete:
                    user.Hub.PriceAlerts.Remove(alert);
                    break;
                default:
                    connection.SendError(id, "INVALID_REQUEST", $"Operation {request.Operation}");
                    return;
            }
            _state.Save();
            connection.Send(new ProtoCHCrudPriceAlertRes { PriceAlert = ToProto(alert) }, id);
            CloudModule.Push(_state, user, new ProtoCHPriceAlertUpdateEvent
            {
                PriceAlert = ToProto(alert), Deleted = request.Operation == ProtoCHCrudOperation.Delete
            });
        }

        /// <summary>
        /// A quote of a symbol (bid and ask ×1e5): every alert on that symbol whose condition the quote of its side
        /// meets is triggered: removed and sent to its user's hub connections.
        /// </summary>
        public void CheckQuote(string symbolName, long bid, long ask)
        {
            lock (_lastMids)
            {
                _lastMids[symbolName] = (bid + ask) / 2e5;
            }
            foreach (var user in _state.Users)
            {
                List<PriceAlert> triggered;
                lock (user.Hub)
                {
                    triggered = user.Hub.PriceAlerts.Where(alert => alert.SymbolName == symbolName && IsMet(alert, bid, ask)).ToList();
                    user.Hub.PriceAlerts.RemoveAll(triggered.Contains);
                }
                if (triggered.Count == 0)
                {
                    continue;
                }
                foreach (var alert in triggered)
                {
                    alert.UpdatedMs = Now();
                    Log.Line($"price alert {alert.Id} of {user.Email} on {symbolName} triggered");
                    CloudModule.Push(_state, user, new ProtoCHPriceAlertUpdateEvent { PriceAlert = ToProto(alert), Triggered = true });
                }
                _state.Save();
            }
        }

        /// <summary>The middle of the last quote of a symbol, or null before its first.</summary>
        public double? LastMid(string symbolName)
        {
            lock (_lastMids)
            {
                return _lastMids.TryGetValue(symbolName, out var mid) ? mid : null;
            }
        }

        internal static bool IsMet(PriceAlert alert, long bid, long ask)
        {
            var quote = alert.QuoteType == (int)ProtoQuoteType.Ask ? ask : bid;
            return alert.Condition == (int)ProtoCHPriceAlertCondition.LessOrEqual ? quote <= alert.Price : quote >= alert.Price;
        }

        private static NotificationSetting Setting(User user, ProtoCHNotificationType type) =>
            user.Hub.Notifications.TryGetValue((int)type, out var setting) ? setting : new NotificationSetting { SendEmail = true, SendPush = true };

        private static ProtoCHNotification ToProto(ProtoCHNotificationType type, NotificationSetting setting) => new ProtoCHNotification
        {
            NotificationType = type, SendEmail = setting.SendEmail, SendPush = setting.SendPush, UtcLastUpdateTimestamp = setting.UpdatedMs
        };

        private static void Fill(PriceAlert alert, ProtoCHPriceAlert proto)
        {
            alert.SymbolName = proto.SymbolName;
            alert.QuoteType = (int)proto.QuoteType;
            alert.Condition = (int)proto.Condition;
            alert.Price = (long)Math.Round(proto.Price * 100_000);
            alert.AlertMessage = proto.AlertMessage;
            alert.ShowAlert = proto.ShowAlert;
            alert.UpdatedMs = Now();
        }

        private static ProtoCHPriceAlert ToProto(PriceAlert alert) => new ProtoCHPriceAlert
        {
            Id = alert.Id, SymbolName = alert.SymbolName, QuoteType = (ProtoQuoteType)alert.QuoteType,
            Condition = (ProtoCHPriceAlertCondition)alert.Condition, Price = alert.Price / 100_000.0, AlertMessage = alert.AlertMessage,
            ShowAlert = alert.ShowAlert, UtcLastUpdateTimestamp = alert.UpdatedMs
        };

        private static long Now() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}
