/*
 * Mobile panel layout with a decimal size, unlike the integer sizes used for web and desktop, plus
 * a pin flag that is omitted when null.
 */
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class ChartPanelMobileJson
	{
		[JsonProperty("size")]
		public decimal? Size { get; set; }
		[JsonProperty("isPinned", NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsPinned { get; set; }
	}
}
