using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects;

public class CBotDataJson
{
	[JsonProperty("instanceId")]
	public string InstanceId { get; set; }

	/// <summary>
	/// Left out of the serialized JSON when null.
	/// </summary>
	[JsonProperty("partnerId", NullValueHandling = NullValueHandling.Ignore)]
	public decimal? PartnerId { get; set; }

	[JsonProperty("displayName")]
	public string DisplayName { get; set; }
}
