using System;
using Mobile.Domain.Chart.JsonConverters;
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	/// <summary>
	/// Y holds the time, stored as Unix milliseconds. X is a decimal.
	/// </summary>
	public class PencilPointJson
	{
		[JsonProperty("x")]
		public decimal? X { get; set; }

		/// <summary>
		/// Goes through DateTimeJsonConverter, so only number tokens yield a date.
		/// </summary>
		[JsonProperty("y")]
		[JsonConverter(typeof(DateTimeJsonConverter))]
		public DateTime? Y { get; set; }
	}
}
