/*
 * Price-only point, whose price is null when the "price" key is absent.
 */
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class HorizontalLinePointJson
	{
		[JsonProperty("price")]
		public decimal? Price { get; set; }
	}
}
