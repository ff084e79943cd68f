/*
 * One change entry made of a type, a delta id, a client instance id and an untyped data payload,
 * each serialized under a camel-case key.
 */
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class ChartDeltaEntry
	{
		public ChartDeltaEntry() {}
		public ChartDeltaEntry(ChartDeltaEntryType type, string deltaId, string clientInstanceId, object? data)
		{
			Type = type;
			DeltaId = deltaId;
			ClientInstanceId = clientInstanceId;
			Data = data;
		}
		[JsonProperty("type")]
		public ChartDeltaEntryType? Type { get; set; }
		[JsonProperty("deltaId")]
		public string DeltaId { get; set; }= null!;
		[JsonProperty("clientInstanceId")]
		public string ClientInstanceId { get; set; } = null!;
		/// <summary>
		/// Because this is typed as object, Newtonsoft fills it on reading with a JSON token such
		/// as an object, array or primitive, not with a domain type.
		/// </summary>
		[JsonProperty("data")]
		public object? Data { get; set; }
	}
}
