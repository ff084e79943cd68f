/*
 * A named point with an optional price and an optional date, where the date is read and written
 * through DateTimeJsonConverter instead of Newtonsoft's own date handling.
 */
using Mobile.Domain.Chart.JsonConverters;
using Newtonsoft.Json;
using System;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class DrawingPointJson
	{
		[JsonProperty("name")]
		public string Name { get; set; } = null!;
		[JsonProperty("price")]
		public decimal? Price { get; set; }
		[JsonProperty("date"), JsonConverter(typeof(DateTimeJsonConverter))]
		public DateTime? Date { get; set; }
	}
}
