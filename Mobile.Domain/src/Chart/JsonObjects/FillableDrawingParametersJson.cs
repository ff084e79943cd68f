/*
 * Line style with magnet plus an optional fill flag, which is null when the key is absent.
 */
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class FillableDrawingParametersJson : CommonLineDrawingParametersJson
	{
		[JsonProperty("fill")]
		public bool? Fill { get; set; }
	}
}
