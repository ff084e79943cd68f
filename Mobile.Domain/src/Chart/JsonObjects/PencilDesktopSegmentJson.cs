/*
 * One segment of a desktop pencil stroke, given by start and end points and two intermediate
 * points. Each point has an x number and a y read as a date.
 */
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	public class PencilDesktopSegmentJson
	{
		[JsonProperty("firstIntermediate")]
		public PencilPointJson FirstIntermediate { get; set; } = null!;

		[JsonProperty("secondIntermediate")]
		public PencilPointJson SecondIntermediate { get; set; } = null!;

		[JsonProperty("start")]
		public PencilPointJson Start { get; set; } = null!;

		[JsonProperty("end")]
		public PencilPointJson End { get; set; } = null!;
	}
}
