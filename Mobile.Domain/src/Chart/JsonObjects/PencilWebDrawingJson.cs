/*
 * Web freehand drawing: two anchor points plus a list of pencil points under relativePoints, using
 * line parameters without magnet.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	public class PencilWebDrawingJson : MultiplePointsDrawingJson<CommonLineDrawingWithoutMagnetParametersJsonBase, Drawing2PointsJson>
	{
		[JsonProperty("relativePoints")]
		public List<PencilPointJson> RelativePoints { get; set; } = null!;
	}
}
