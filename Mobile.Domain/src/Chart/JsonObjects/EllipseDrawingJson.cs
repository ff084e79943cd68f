/*
 * Two-point drawing whose FillableDrawingParametersJson parameters add an optional fill flag to
 * the line style.
 */
using Core.Protobuf;
using Newtonsoft.Json;
using Core.Tools.System;
using Mobile.Domain.Chart.JsonConverters;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class EllipseDrawingJson : MultiplePointsDrawingJson<FillableDrawingParametersJson, Drawing2PointsJson>
	{
	}
}
