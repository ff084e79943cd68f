/*
 * Two named drawing points under "pointA" and "pointB", which the three- and four-point classes
 * extend by inheritance.
 */
using Newtonsoft.Json;
using Core.Protobuf;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class Drawing2PointsJson
	{
		[JsonProperty("pointA")]
		public DrawingPointJson PointA { get; set; } = null!;
		[JsonProperty("pointB")]
		public DrawingPointJson PointB { get; set; } = null!;
	}
}
