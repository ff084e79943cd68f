/*
 * Data contract for the proxy list document: a date in milliseconds, which
 * ProxyCloudConfigurationParser converts, plus the proxy entries and the client IP, with empty
 * defaults from the initializers.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Json
{
	[DataContract]
	public class JsonProxyCloudConfiguration
	{
		[DataMember(Name = "date")] public long Date { get; set; }

		[DataMember(Name = "proxies")] public IEnumerable<JsonProxyInfo> ProxyList { get; set; } = System.Array.Empty<JsonProxyInfo>();

		[DataMember(Name = "clientip")] public string ClientIp { get; set; } = string.Empty;
	}
}
