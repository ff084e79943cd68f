/*
 * One level of an indicator: a numeric value, width, stroke text, visibility, and a colour read
 * and written as a hex string through ArgbJsonConverter.
 */
using Core.Tools.System;
using Mobile.Domain.Chart.JsonConverters;
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	public class IndicatorLevelJson
	{
		[JsonProperty("value")]
		public decimal? Value { get; set; }

		[JsonProperty("width")]
		public int? Width { get; set; }

		[JsonProperty("stroke")]
		public string? Stroke { get; set; }

		[JsonProperty("color")]
		[JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? Color { get; set; }

		[JsonProperty("visible")]
		public bool Visible { get; set; }
	}
}
