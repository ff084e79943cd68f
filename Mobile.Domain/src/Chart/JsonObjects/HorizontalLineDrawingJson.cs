/*
 * Horizontal line drawing with common line parameters, built directly on DrawingBaseJson<T> and
 * holding a single point.
 */
using Core.Protobuf;
using Core.Tools.System;
using Mobile.Domain.Chart.JsonConverters;
using Mobile.Domain.Drawings;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class HorizontalLineDrawingJson : DrawingBaseJson<CommonLineDrawingParametersJson>
	{
		/// <summary>
		/// This point carries only a price and no date, unlike DrawingPointJson.
		/// </summary>
		[JsonProperty("point")]
		public HorizontalLinePointJson Point { get; set; } = null!;
	}
}
