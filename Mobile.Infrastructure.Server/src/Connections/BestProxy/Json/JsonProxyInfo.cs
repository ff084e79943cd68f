/*
 * Data contract for one proxy entry in the list JSON. ProxyCloudConfigurationParser passes
 * force_ip on to ProxyInfo. ProxyEnvironments may still end up null despite its default, and the
 * converter handles that case.
 */
using System.Runtime.Serialization;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Json
{
	[DataContract]
	public class JsonProxyInfo
	{
		[DataMember(Name = "friendly_name")] public string? FriendlyName { get; set; }

		[DataMember(Name = "hostname")] public string? HostName { get; set; }

		[DataMember(Name = "ipaddr")] public string? IPAddress { get; set; }

		[DataMember(Name = "force_ip")] public bool UseIpAddress { get; set; }

		[DataMember(Name = "envs")] public JsonProxyEnvironment[]? ProxyEnvironments { get; set; } = System.Array.Empty<JsonProxyEnvironment>();
	}
}
