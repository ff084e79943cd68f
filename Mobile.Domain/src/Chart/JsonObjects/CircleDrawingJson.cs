/*
 * Single-point drawing that uses ObjectDrawingParametersJson for its parameters and adds no
 * members of its own.
 */
using Core.Protobuf;
using Core.Tools.System;
using Mobile.Domain.Chart.JsonConverters;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class CircleDrawingJson : SinglePointDrawingJson<ObjectDrawingParametersJson>
	{
	}
}
