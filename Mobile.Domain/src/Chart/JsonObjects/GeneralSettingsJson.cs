/*
 * Holds a chart's symbol, period, group, chart type and active flag, with optional web and desktop
 * blocks.
 */
using Core.GuiSettings.Chart;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class GeneralSettingsJson
	{
		/// <summary>
		/// SymbolName and ChartType are declared non-null but start as null and stay null if their
		/// keys are missing.
		/// </summary>
		[JsonProperty("symbolName")]
		public string SymbolName { get; set; } = null!;
		/// <summary>
		/// Period, group id and both platform blocks are left out of the output when null.
		/// </summary>
		[JsonProperty("period", NullValueHandling = NullValueHandling.Ignore)]
		public string? Period { get; set; }
		[JsonProperty("groupId", NullValueHandling = NullValueHandling.Ignore)]
		public string? GroupId { get; set; } = null;
		[JsonProperty("chartType")]
		public string ChartType { get; set; } = null!;
		[JsonProperty("active")]
		public bool Active { get; set; }
		[JsonProperty("web", NullValueHandling = NullValueHandling.Ignore)]
		public GeneralSettingsWebJson? Web { get; set; }
		[JsonProperty("desktop", NullValueHandling = NullValueHandling.Ignore)]
		public GeneralSettingsDesktopJson? Desktop { get; set; }
	}
}
