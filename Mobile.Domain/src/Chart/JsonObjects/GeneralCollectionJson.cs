/*
 * Position and size of a chart within a collection, given as an order plus decimal x, y, width and
 * height.
 */
using Newtonsoft.Json;
using Core.GuiSettings.Chart;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class GeneralCollectionJson
	{
		/// <summary>
		/// Only the id is omitted when null, while the numbers are always written and are 0 if
		/// never set.
		/// </summary>
		[JsonProperty("collectionId", NullValueHandling = NullValueHandling.Ignore)]
		public string? CollectionId { get; set; }
		[JsonProperty("order")]
		public int Order { get; set; }
		[JsonProperty("x")]
		public decimal X { get; set; }
		[JsonProperty("y")]
		public decimal Y { get; set; }
		[JsonProperty("width")]
		public decimal Width { get; set; }
		[JsonProperty("height")]
		public decimal Height { get; set; }
	}
}
