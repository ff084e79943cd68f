/*
 * Adds an optional list of levels to a multi-point drawing; missing levels stay null, and a null
 * list is written out as null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	public class MultiplePointsDrawingWithLevelsJson<TParameters, TPoints> : MultiplePointsDrawingJson<TParameters, TPoints>
	{
		[JsonProperty("levels")]
		public List<DrawingLevelJson>? Levels { get; set; }
	}
}
