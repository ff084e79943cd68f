/*
 * Display settings for one indicator line: visibility, a stroke style stored by its enum name, an
 * optional width, and a colour kept as a hex string.
 */
using Core.Tools.System;
using Mobile.Domain.Chart.JsonConverters;
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	public class IndicatorLineJson
	{
		[JsonProperty("visible")]
		public bool Visible { get; set; }

		[JsonProperty("stroke")]
		[JsonConverter(typeof(EnumJsonConverter<StrokeType>))]
		public StrokeType Stroke { get; set; }

		[JsonProperty("width")]
		public int? Width { get; set; }

		[JsonProperty("color")]
		[JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? Color { get; set; }
	}
}
