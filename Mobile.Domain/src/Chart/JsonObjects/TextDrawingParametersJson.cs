/*
 * Settings for a text drawing: the text, font family, size and style flags, box size, and text,
 * line and background colours as hex strings. It also carries an optional magnet mode stored by
 * enum name.
 */
using Core.Tools.System;
using Mobile.Domain.Chart.JsonConverters;
using Mobile.Domain.Drawings.Magnet;
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	public class TextDrawingParametersJson
	{
		[JsonProperty("textColor")]
		[JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? TextColor { get; set; }

		[JsonProperty("text")]
		public string? Text { get; set; }

		[JsonProperty("fontFamily")]
		public string? FontFamily { get; set; }

		/// <summary>
		/// FontSize and the bold, italic and underline flags are not nullable, so missing values
		/// read as 0 or false.
		/// </summary>
		[JsonProperty("fontSize")]
		public int FontSize { get; set; }

		[JsonProperty("bold")]
		public bool Bold { get; set; }

		[JsonProperty("italic")]
		public bool Italic { get; set; }

		[JsonProperty("underline")]
		public bool Underline { get; set; }

		[JsonProperty("lineColor")]
		[JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? LineColor { get; set; }

		[JsonProperty("backgroundColor")]
		[JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? BackgroundColor { get; set; }

		[JsonProperty("width")]
		public decimal? Width { get; set; }

		[JsonProperty("height")]
		public decimal? Height { get; set; }

		[JsonProperty("comment")]
		public string? Comment { get; set; }

		/// <summary>
		/// An unrecognised or missing magnet name reads as null rather than failing, because
		/// EnumJsonConverter returns null when Enum.TryParse fails.
		/// </summary>
		[JsonProperty("magnet")]
		[JsonConverter(typeof(EnumJsonConverter<MagnetType>))]
		public MagnetType? Magnet { get; set; }
	}
}
