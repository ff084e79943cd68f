/*
 * Data contract for one plant's status as reported by a proxy: an online flag, the plant name, the
 * environment, and an optional market data latency that stays null when absent.
 */
using System.Runtime.Serialization;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Measure.ConnectionsInfo
{
    [DataContract]
    public class JsonProxyConnectionInfo
    {
        [DataMember(Name = "online")] public bool IsOnline { get; set; }

        [DataMember(Name = "plant")] public string Plant { get; set; } = string.Empty;

        [DataMember(Name = "environment")] public string Environment { get; set; } = string.Empty;

        [DataMember(Name = "marketDataLatency", IsRequired = false)]
        public int? MarketDataLatency { get; set; }
    }
}
