/*
 * Web settings made of a decimal zoom percentage and a gap-to-axis position, both nullable.
 */
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class GeneralSettingsWebJson
	{
		[JsonProperty("zoomPercents")]
		public decimal? ZoomPercents { get; set; }
		[JsonProperty("gapToAxisPosition")]
		public decimal? GapToAxisPosition { get; set; }
	}
}
