/*
 * Holds up to two colour sets for a chart, one under "lightTheme" and one under "darkTheme", each
 * a ChartThemeColorsJson.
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
	public class ChartColorsJson
	{
		/// <summary>
		/// A null theme is left out of the written JSON rather than emitted as null, so either
		/// theme may be absent from stored data.
		/// </summary>
		[JsonProperty("lightTheme", NullValueHandling = NullValueHandling.Ignore)]
		public ChartThemeColorsJson? LightTheme { get; set; }
		[JsonProperty("darkTheme", NullValueHandling = NullValueHandling.Ignore)]
		public ChartThemeColorsJson? DarkTheme { get; set; }
	}
	
}
