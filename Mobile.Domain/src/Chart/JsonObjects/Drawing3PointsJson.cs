/*
 * Extends the two-point set with "pointC", so its JSON holds pointA through pointC.
 */
using Newtonsoft.Json;
using Core.Protobuf;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class Drawing3PointsJson : Drawing2PointsJson
	{
		[JsonProperty("pointC")]
		public DrawingPointJson PointC { get; set; } = null!;
	}
}
