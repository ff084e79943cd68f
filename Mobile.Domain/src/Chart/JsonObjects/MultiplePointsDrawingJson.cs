/*
 * Base for drawings whose points sit in one "points" property, with the shape of that property set
 * by TPoints.
 */
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	public class MultiplePointsDrawingJson<TParameters, TPoints> : DrawingBaseJson<TParameters>
	{
		[JsonProperty("points")]
		public TPoints Points { get; set; } = default(TPoints)!;
	}
}
