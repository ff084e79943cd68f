/*
 * Holds an indicator's placement ids, display name, order, visibility and optional periods and
 * levels, with each property mapped to a camelCase JSON name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	public class IndicatorDataJson
	{
		[JsonProperty("chartId")]
		public string ChartId { get; set; }

		[JsonProperty("panelId")]
		public string PanelId { get; set; }

		[JsonProperty("areaId")]
		public string AreaId { get; set; }

		[JsonProperty("indicatorId")]
		public string IndicatorId { get; set; }

		[JsonProperty("displayName")]
		public string DisplayName { get; set; }

		[JsonProperty("order")]
		public int? Order { get; set; }

		[JsonProperty("visible")]
		public bool Visible { get; set; }

		/// <summary>
		/// Null Periods and Levels are left out of the output entirely, while other null values
		/// such as Order are written as null.
		/// </summary>
		[JsonProperty("periods", NullValueHandling = NullValueHandling.Ignore)]
		public List<string>? Periods { get; set; }

		[JsonProperty("levels", NullValueHandling = NullValueHandling.Ignore)]
		public List<IndicatorLevelJson>? Levels { get; set; }
	}
}
