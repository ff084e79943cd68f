/*
 * Desktop freehand drawing: a list of curve segments plus topLeft, bottomRight and start points,
 * using line parameters without magnet.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	public class PencilDesktopDrawingJson : DrawingBaseJson<CommonLineDrawingWithoutMagnetParametersJsonBase>
	{
		[JsonProperty("segments")]
		public List<PencilDesktopSegmentJson> Segments { get; set; } = null!;

		[JsonProperty("topLeft")]
		public DrawingPointJson TopLeft { get; set; } = null!;

		[JsonProperty("bottomRight")]
		public DrawingPointJson BottomRight { get; set; } = null!;

		[JsonProperty("start")]
		public DrawingPointJson Start { get; set; } = null!;
	}
}
