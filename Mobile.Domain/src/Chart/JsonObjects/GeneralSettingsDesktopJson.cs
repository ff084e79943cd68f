/*
 * Desktop settings made of a decimal zoom and splitter ratio plus the integer left, top, width and
 * height of the free chart location.
 */
using Newtonsoft.Json;
using Core.GuiSettings.Chart;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class GeneralSettingsDesktopJson
	{
		/// <summary>
		/// All six values are nullable without NullValueHandling.Ignore, so by default unset values
		/// are written as explicit nulls.
		/// </summary>
		[JsonProperty("zoom")]
		public decimal? Zoom { get; set; }
		[JsonProperty("splitterAreaRatio")]
		public decimal? SplitterAreaRatio { get; set; }
		[JsonProperty("chartFreeLocationLeft")]
		public int? ChartFreeLocationLeft { get; set; }
		[JsonProperty("chartFreeLocationTop")]
		public int? ChartFreeLocationTop { get; set; }
		[JsonProperty("chartFreeLocationWidth")]
		public int? ChartFreeLocationWidth { get; set; }
		[JsonProperty("chartFreeLocationHeight")]
		public int? ChartFreeLocationHeight { get; set; }
	}
}
