/*
 * Describes one chart panel by its id, with an optional main-panel flag, an order, and separate
 * web, desktop and mobile layout blocks.
 */
using Core.Protobuf;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class ChartPanelJson
	{
		[JsonProperty("panelId")]
		public string PanelId { get; set; } = null!;
		[JsonProperty("isMainChartPanel", NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsMainChartPanel { get; set; }
		[JsonProperty("order", NullValueHandling = NullValueHandling.Ignore)]
		public int? Order { get; set; }
		[JsonProperty("web", NullValueHandling = NullValueHandling.Ignore)]
		public ChartPanelWebJson? Web { get; set; }
		[JsonProperty("desktop", NullValueHandling = NullValueHandling.Ignore)]
		public ChartPanelDesktopJson? Desktop { get; set; }
		/// <summary>
		/// Unlike web and desktop, a null mobile block is still written by default, as "mobile":
		/// null.
		/// </summary>
		[JsonProperty("mobile")]
		public ChartPanelMobileJson? Mobile { get; set; }
	}
	
}
