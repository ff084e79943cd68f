/*
 * Web panel layout with an integer size plus a decimal gap-to-axis position and height ratio, all
 * nullable.
 */
using Core.GuiSettings.Chart;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class ChartPanelWebJson
	{
		[JsonProperty("size")]
		public int? Size { get; set; }
		[JsonProperty("gapToAxisPosition")]
		public decimal? GapToAxisPosition { get; set; }
		[JsonProperty("heightRatio")]
		public decimal? HeightRatio { get; set; }
	}
}
