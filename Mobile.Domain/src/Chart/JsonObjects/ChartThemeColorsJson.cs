/*
 * Colour palette for one chart theme, plus optional background image settings. Each colour is a
 * nullable Argb that is read and written through ArgbJsonConverter, so a colour's JSON form is
 * whatever that converter produces, not Newtonsoft's default object layout. The four background
 * image fields use plain types and are left out of the output when null.
 */
using Newtonsoft.Json;
using Core.Tools;
using System.Runtime.ConstrainedExecution;
using Core.Tools.System;
using Mobile.Domain.Chart.JsonConverters;
using Core.GuiSettings.ChartColors;
using System.ComponentModel.DataAnnotations;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class ChartThemeColorsJson
	{
		/// <summary>
		/// Colour properties carry no NullValueHandling, so an unset colour is still written as a
		/// key under default serializer settings.
		/// </summary>
		[JsonProperty("background"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? Background { get; set; }
		[JsonProperty("foreground"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? Foreground { get; set; }
		[JsonProperty("grid"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? Grid { get; set; }
		[JsonProperty("periodSeparators"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? PeriodSeparators { get; set; }
		[JsonProperty("chartLine"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? ChartLine { get; set; }
		/// <summary>
		/// Bull and bear colours come in stroke and fill pairs, and the heikin-ashi group below
		/// repeats the same four roles under separate keys.
		/// </summary>
		[JsonProperty("bullStroke"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? BullStroke { get; set; }
		[JsonProperty("bullFill"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? BullFill { get; set; }
		[JsonProperty("bearStroke"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? BearStroke { get; set; }
		[JsonProperty("bearFill"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? BearFill { get; set; }
		[JsonProperty("askLine"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? AskLine { get; set; }
		[JsonProperty("bidLine"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? BidLine { get; set; }
		[JsonProperty("areaChartFill"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? AreaChartFill { get; set; }
		[JsonProperty("volume"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? Volume { get; set; }
		[JsonProperty("winningDeal"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? WinningDeal { get; set; }
		/// <summary>
		/// Stored JSON is matched on the key "loosingDeal" fixed by the attribute, so the property
		/// name can change but the key string cannot without breaking existing data.
		/// </summary>
		[JsonProperty("loosingDeal"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? LoosingDeal { get; set; }
		[JsonProperty("buy"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? Buy { get; set; }
		[JsonProperty("sell"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? Sell { get; set; }
		[JsonProperty("side"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? Side { get; set; }
		[JsonProperty("error"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? Error { get; set; }
		[JsonProperty("heikinAshiBullStroke"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? HeikinAshiBullStroke { get; set; }
		[JsonProperty("heikinAshiBullFill"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? HeikinAshiBullFill { get; set; }
		[JsonProperty("heikinAshiBearStroke"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? HeikinAshiBearStroke { get; set; }
		[JsonProperty("heikinAshiBearFill"), JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? HeikinAshiBearFill { get; set; }
		/// <summary>
		/// Opacity is a plain int with no range check in this class.
		/// </summary>
		[JsonProperty("backgroundImageOpacity", NullValueHandling = NullValueHandling.Ignore)]
		public int? BackgroundImageOpacity { get; set; }
		[JsonProperty("backgroundImageUri", NullValueHandling = NullValueHandling.Ignore)]
		public string? BackgroundImageUri { get; set; }
		/// <summary>
		/// Image type and area are free strings, and nothing here limits them to a fixed set of
		/// values.
		/// </summary>
		[JsonProperty("backgroundImageType", NullValueHandling = NullValueHandling.Ignore)]
		public string? BackgroundImageType { get; set; }
		[JsonProperty("backgroundImageArea", NullValueHandling = NullValueHandling.Ignore)]
		public string? BackgroundImageArea { get; set; }
	}
}
