/*
 * One level of a levelled drawing, with an active flag, an optional value, a stroke, a width and a
 * colour, where the enum and colour go through their converters.
 */
using Core.Tools.System;
using Mobile.Domain.Chart.JsonConverters;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class DrawingLevelJson
	{
		[JsonProperty("active")]
		public bool Active { get; set; }
		/// <summary>
		/// The value is nullable, so a level can be stored without one.
		/// </summary>
		[JsonProperty("value")]
		public decimal? Value { get; set; }
		[JsonProperty("stroke"), JsonConverter(typeof(EnumJsonConverter<StrokeType>))]
		public StrokeType Stroke { get; set; }
		[JsonProperty("width")]
		public int? Width { get; set; }
		[JsonProperty("color"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? Color { get; set; }
	}
}
