/*
 * Trend line parameters plus a non-nullable decimal distance, which reads as 0 when its key is
 * absent.
 */
using Newtonsoft.Json;
using Core.Tools.System;
using Core.Protobuf;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class EquidistantChannelDrawingParametersJson : CommonTrendLineParametersJson
	{
		[JsonProperty("distance")]
		public decimal Distance { get; set; }
	}
}
