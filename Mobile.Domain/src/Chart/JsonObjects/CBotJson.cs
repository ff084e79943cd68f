using System.Collections.Generic;
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects;

public class CBotJson
{
	/// <summary>
	/// Always "CBot"; it is getter-only, so it is written out but not set when reading.
	/// </summary>
	[JsonProperty("type")]
	public string Type => "CBot";

	[JsonProperty("typeName")]
	public string TypeName { get; set; }

	[JsonProperty("data")]
	public CBotDataJson Data { get; set; }

	[JsonProperty("parameters")]
	public List<CBotParameterJson> Parameters { get; set; }
}
