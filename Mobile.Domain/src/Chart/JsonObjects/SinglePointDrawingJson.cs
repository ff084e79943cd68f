/*
 * Base for drawings anchored at a single point, stored under "point", with parameters of type T.
 */
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	public class SinglePointDrawingJson<T> : DrawingBaseJson<T>
	{
		[JsonProperty("point")]
		public DrawingPointJson Point { get; set; } = null!;
	}
}
