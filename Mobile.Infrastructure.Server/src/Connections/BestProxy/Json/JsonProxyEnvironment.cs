/*
 * Data contract for one environment of a proxy. The validator accepts only "live" or "demo" as
 * env_type.
 */
using System.Runtime.Serialization;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Json
{
	[DataContract]
	public class JsonProxyEnvironment
	{
		[DataMember(Name = "env_type")] public string EnvironmentType { get; set; } = string.Empty;

		[DataMember(Name = "env_name")] public string EnvironmentName { get; set; } = string.Empty;
	}
}
