/*
 * Describes one indicator in JSON: a fixed type tag, a type name and id, placement data, and
 * optional parameter and line maps, each read and written by its own converter. GetLines and
 * GetParameters give callers a map that is not null even when the JSON had none.
 */
using System.Collections.Generic;
using Mobile.Domain.Chart.JsonConverters;
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	public class IndicatorJson
	{
		/// <summary>
		/// The property is get-only, so it is written as "Indicator" and ignored when reading.
		/// </summary>
		[JsonProperty("type")]
		public string Type => "Indicator";

		[JsonProperty("typeName")]
		public string TypeName { get; set; } = null!;

		[JsonProperty("typeId")]
		public string TypeId { get; set; } = null!;

		[JsonProperty("data")]
		public IndicatorDataJson Data { get; set; } = null!;

		[JsonProperty("parameters", NullValueHandling = NullValueHandling.Ignore)]
		[JsonConverter(typeof(IndicatorParametersJsonConverter))]
		public Dictionary<string, object>? Parameters { get; set; }

		[JsonProperty("lines")]
		[JsonConverter(typeof(IndicatorLinesJsonConverter))]
		public Dictionary<string, IndicatorLineJson>? Lines { get; set; }

		/// <summary>
		/// One empty instance is shared by every IndicatorJson. Callers must not add to what
		/// GetLines returns when Lines is null, or the entries would appear for all such
		/// indicators.
		/// </summary>
		private static readonly Dictionary<string, IndicatorLineJson> _emptyLines = new Dictionary<string, IndicatorLineJson>();
		public Dictionary<string, IndicatorLineJson> GetLines()
		{
			return Lines ?? _emptyLines;
		}

		private static readonly Dictionary<string, object> _emptyParameters = new Dictionary<string, object>();
		public Dictionary<string, object> GetParameters()
		{
			return Parameters ?? _emptyParameters;
		}
	}
}
