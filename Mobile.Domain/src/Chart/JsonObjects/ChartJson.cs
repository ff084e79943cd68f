/*
 * Root object for one saved chart, nesting general settings, collection layout, colours, options,
 * drawings, panels, indicators and cBots in a single JSON object.
 */
using Newtonsoft.Json;
using Core.Protobuf;
using System.Collections.Generic;
using Core.BrokerConfiguration.SymbolConfiguration.Time;
using Mobile.Domain.Chart.JsonConverters;
using Core.Tools.System;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class ChartJson
	{
		/// <summary>
		/// The four settings objects are dropped from output when null, while the four lists carry
		/// no such setting and by default are written as null.
		/// </summary>
		[JsonProperty("generalSettings", NullValueHandling = NullValueHandling.Ignore)]
		public GeneralSettingsJson? GeneralSettings { get; set; }
		[JsonProperty("collection", NullValueHandling = NullValueHandling.Ignore)]
		public GeneralCollectionJson? Collection { get; set; }
		[JsonProperty("chartColors", NullValueHandling = NullValueHandling.Ignore)]
		public ChartColorsJson? ChartColors { get; set; }
		[JsonProperty("chartOptions", NullValueHandling = NullValueHandling.Ignore)]
		public ChartOptionsJson? ChartOptions { get; set; }
		/// <summary>
		/// Each item goes through DrawingJsonConverter because the declared item type is the base
		/// DrawingBaseJson, and plain list handling would not know which subclass to build.
		/// </summary>
		[JsonProperty("drawings", ItemConverterType = typeof(DrawingJsonConverter))]
		public List<DrawingBaseJson>? Drawings { get; set; }
		[JsonProperty("chartPanels")]
		public List<ChartPanelJson>? ChartPanels { get; set; }
		[JsonProperty("indicators")]
		public List<IndicatorJson>? Indicators { get; set; }
		[JsonProperty("cBots")]
		public List<CBotJson>? CBots { get; set; }
	}
}
