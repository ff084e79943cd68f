using Core.Protobuf;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	/// <summary>
	/// Single-point drawing using ObjectDrawingParametersJson, with no members beyond those of its
	/// base.
	/// </summary>
	public class DownArrowDrawingJson : SinglePointDrawingJson<ObjectDrawingParametersJson>
	{
	}
}
