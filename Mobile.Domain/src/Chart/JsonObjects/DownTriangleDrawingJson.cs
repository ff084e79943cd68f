using Core.Protobuf;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	/// <summary>
	/// Single-point drawing with ObjectDrawingParametersJson parameters that declares nothing of
	/// its own.
	/// </summary>
	public class DownTriangleDrawingJson : SinglePointDrawingJson<ObjectDrawingParametersJson>
	{
	}
}
