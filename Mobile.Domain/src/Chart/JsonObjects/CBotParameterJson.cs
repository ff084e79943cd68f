/*
 * Name and value pair, both strings, serialized under the JSON keys "name" and "value".
 */
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class CBotParameterJson
	{
		[JsonProperty("name")]
		public string Name { get; set; } = null!;
		[JsonProperty("value")]
		public string Value { get; set; } = null!;
	}
}
