/*
 * Vertical line drawing: one point holding only a date, with common line parameters.
 */
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	public class VerticalLineDrawingJson : DrawingBaseJson<CommonLineDrawingParametersJson>
	{
		[JsonProperty("point")]
		public VerticalLinePointJson Point { get; set; } = null!;
	}
}
