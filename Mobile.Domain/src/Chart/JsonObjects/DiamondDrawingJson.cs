using Core.Protobuf;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	/// <summary>
	/// Single-point drawing with ObjectDrawingParametersJson parameters that differs from other
	/// shapes only by its class.
	/// </summary>
	public class DiamondDrawingJson : SinglePointDrawingJson<ObjectDrawingParametersJson>
	{
	}
}
