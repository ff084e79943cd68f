using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	/// <summary>
	/// Общие параметры для объектов не linear и fillable. Сюда входят: Circle, UpTriangle, Arrow, Star и т.п.
	/// </summary>
	public class ObjectDrawingParametersJson
	{
		/// <summary>
		/// Unlike the line drawings, the colour here is a raw string and does not go through
		/// ArgbJsonConverter.
		/// </summary>
		[JsonProperty("color")]
		public string? Color { get; set; }

		[JsonProperty("comment")]
		public string? Comment { get; set; }
	}
}
