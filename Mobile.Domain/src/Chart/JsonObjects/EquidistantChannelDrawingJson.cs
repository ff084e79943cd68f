/*
 * Two-point drawing with EquidistantChannelDrawingParametersJson parameters, which add a distance
 * to the trend line settings.
 */
using Core.Protobuf;
using Core.Tools.System;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class EquidistantChannelDrawingJson : MultiplePointsDrawingJson<EquidistantChannelDrawingParametersJson, Drawing2PointsJson>
	{
	}
}
