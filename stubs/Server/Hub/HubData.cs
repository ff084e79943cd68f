// Stand-in server (stubs/Server/Hub): what the hub keeps per user beside the sign-in data, saved with the user in
// users.json: cloud objects (watchlists and their order), price alerts, notification and margin-call settings and
// the agreements the user has confirmed.
using System.Collections.Generic;
using Core.Protobuf.CId.Messages;

namespace Server
{
    public sealed partial class User
    {
        public HubData Hub { get; set; } = new HubData();

        /// <summary>The agreements the user has confirmed.</summary>
        public List<ProtoCIDAgreementType> ConfirmedAgreements { get; set; } = new List<ProtoCIDAgreementType>();
    }

    public sealed class HubData
    {
        public List<CloudObject> Cloud { get; set; } = new List<CloudObject>();
        public List<PriceAlert> PriceAlerts { get; set; } = new List<PriceAlert>();
        public long LastPriceAlertId { get; set; }
        /// <summary>Per notification type (ProtoCHNotificationType): e-mail and push switches.</summary>
        public Dictionary<int, NotificationSetting> Notifications { get; set; } = new Dictionary<int, NotificationSetting>();
        /// <summary>Per notification type: the margin level (percent) that raises a margin call.</summary>
        public Dictionary<int, int> MarginCalls { get; set; } = new Dictionary<int, int>();
        /// <summary>The user's time-zone shift in minutes, as the settings screen saves it.</summary>
        public long TimezoneShiftMinutes { get; set; }
        /// <summary>The trader logins the user asked to make partners.</summary>
        public List<long> PartnerRequests { get; set; } = new List<long>();
    }

    /// <summary>A hub cloud object: an opaque serialized message (watchlist or watchlist order) under a key.</summary>
    public sealed class CloudObject
    {
        public int Type { get; set; }
        public string Key { get; set; }
        public long Version { get; set; }
        public byte[] Data { get; set; }
    }

    public sealed class PriceAlert
    {
        public long Id { get; set; }
        public string SymbolName { get; set; }
        /// <summary>ProtoQuoteType: 1 ask, 2 bid.</summary>
        public int QuoteType { get; set; }
        /// <summary>ProtoCHPriceAlertCondition: 0 greater or equal, 1 less or equal.</summary>
        public int Condition { get; set; }
        /// <summary>Price ×1e5, as the quotes are kept; the protocol sends the price itself.</summary>
        public long Price { get; set; }
        public string AlertMessage { get; set; }
        public bool ShowAlert { get; set; }
        public long UpdatedMs { get; set; }
    }

    public sealed class NotificationSetting
    {
        public bool SendEmail { get; set; }
        public bool SendPush { get; set; }
        public long UpdatedMs { get; set; }
    }
}
