/*
 * Trend line parameters made of common line style and magnet, plus "infinity" and "showAngle"
 * flags that are both false when absent.
 */
using Core.Protobuf;
using Core.Tools.System;
using Mobile.Domain.Chart.JsonConverters;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class CommonTrendLineParametersJson : CommonLineDrawingParametersJson
	{
		[JsonProperty("infinity")]
		public bool Infinity { get; set; }
		[JsonProperty("showAngle")]
		public bool ShowAngle { get; set; }
	}
}
