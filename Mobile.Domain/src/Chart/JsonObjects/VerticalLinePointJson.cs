/*
 * Point of a vertical line, holding only a date stored as milliseconds from
 * UnixTimeFormatHelper.Min.
 */
using System;
using Mobile.Domain.Chart.JsonConverters;
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	public class VerticalLinePointJson
	{
		[JsonProperty("date")]
		[JsonConverter(typeof(DateTimeJsonConverter))]
		public DateTime? Date { get; set; }
	}
}
