/*
 * Shared line style made of an Argb colour, a stroke type, a width and a free-text comment.
 */
using Core.Tools.System;
using Mobile.Domain.Chart.JsonConverters;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class CommonLineDrawingWithoutMagnetParametersJsonBase
	{
		[JsonProperty("color"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? Color { get; set; }
		/// <summary>
		/// Stroke is a non-nullable enum, so an absent key leaves it at the enum's default value.
		/// </summary>
		[JsonProperty("stroke"), JsonConverter(typeof(EnumJsonConverter<StrokeType>))]
		public StrokeType Stroke { get; set; }
		/// <summary>
		/// The width is nullable and is not range-checked here.
		/// </summary>
		[JsonProperty("width")]
		public int? Width { get; set; }
		[JsonProperty("comment")]
		public string? Comment { get; set; }
	}
}
