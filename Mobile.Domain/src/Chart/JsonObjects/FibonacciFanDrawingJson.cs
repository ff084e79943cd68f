/*
 * Two-point levelled drawing with Fibonacci parameters that also carries separate price and time
 * level lists.
 */
using Core.Protobuf;
using System.Collections.Generic;
using Core.Tools.System;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class FibonacciFanDrawingJson : MultiplePointsDrawingWithLevelsJson<FibonacciDrawingParametersJson, Drawing2PointsJson>
	{
		/// <summary>
		/// Both lists start as null and stay null if their keys are missing.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("priceLevels")]
		public List<DrawingLevelJson> PriceLevels { get; set; } = null!;
		[Newtonsoft.Json.JsonProperty("timeLevels")]
		public List<DrawingLevelJson> TimeLevels { get; set; } = null!;
	}
}
