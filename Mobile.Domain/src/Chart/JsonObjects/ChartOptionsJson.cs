/*
 * A set of on/off chart display switches with one JSON key per flag, covering price lines, trading
 * objects, volume, grid, scale, toolbars, signal overlays and crosshair sync.
 */
using Core.GuiSettings.Chart;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class ChartOptionsJson
	{
		/// <summary>
		/// Every flag is a plain bool, so an absent key leaves it false on reading, and every key
		/// is always written because a bool is never null.
		/// </summary>
		[JsonProperty("showBid")]
		public bool ShowBid { get; set; }
		[JsonProperty("showAsk")]
		public bool ShowAsk { get; set; }
		[JsonProperty("showOrders")]
		public bool ShowOrders { get; set; }
		[JsonProperty("showPositions")]
		public bool ShowPositions { get; set; }
		[JsonProperty("showTargets")]
		public bool ShowTargets { get; set; }
		[JsonProperty("showPriceAlerts")]
		public bool ShowPriceAlerts { get; set; }
		[JsonProperty("showVolume")]
		public bool ShowVolume { get; set; }
		[JsonProperty("showPeriodSeparators")]
		public bool ShowPeriodSeparators { get; set; }
		[JsonProperty("showGrid")]
		public bool ShowGrid { get; set; }
		[JsonProperty("showIndicatorTitles")]
		public bool ShowIndicatorTitles { get; set; }
		[JsonProperty("showChartScale")]
		public bool ShowChartScale { get; set; }
		[JsonProperty("showObjectProjection")]
		public bool ShowObjectProjection { get; set; }
		[JsonProperty("showDealMap")]
		public bool ShowDealMap { get; set; }
		[JsonProperty("showQuickTradeButtons")]
		public bool ShowQuickTradeButtons { get; set; }
		[JsonProperty("showObjectToolbar")]
		public bool ShowObjectToolbar { get; set; }
		/// <summary>
		/// The trading-central and trading-signal flags are independent keys, and nothing here ties
		/// an "all lines" flag to its matching visualisation flag.
		/// </summary>
		[JsonProperty("showAllTradingCentralLines")]
		public bool ShowAllTradingCentralLines { get; set; }
		[JsonProperty("showTradingCentralVisualisation")]
		public bool ShowTradingCentralVisualisation { get; set; }
		[JsonProperty("showTradingSignal")]
		public bool ShowTradingSignal { get; set; }
		[JsonProperty("showAllTradingSignalLines")]
		public bool ShowAllTradingSignalLines { get; set; }
		[JsonProperty("showSynchronizeCrosshair")]
		public bool ShowSynchronizeCrosshair { get; set; }
	}
	
}
