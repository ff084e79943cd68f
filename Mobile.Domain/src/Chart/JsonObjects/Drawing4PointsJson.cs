/*
 * Adds "pointD" on top of the three-point set, giving four point keys in all.
 */
using Newtonsoft.Json;
using Core.Protobuf;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class Drawing4PointsJson : Drawing3PointsJson
	{
		[JsonProperty("pointD")]
		public DrawingPointJson PointD { get; set; } = null!;
	}
}
