/*
 * Maps a nullable DateTime to a JSON number of milliseconds counted from UnixTimeFormatHelper.Min,
 * and back again; a null date is written as JSON null.
 */
using Core.Tools.Time;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Mobile.Domain.Chart.JsonConverters
{
	public class DateTimeJsonConverter : JsonConverter<System.DateTime?>
	{
		public override void WriteJson(JsonWriter writer, System.DateTime? value, JsonSerializer serializer)
		{
			// Subtracting Min gives a TimeSpan, so a value 1.5 seconds after Min writes 1500;
			// TotalMilliseconds is a double, so fractions of a millisecond are kept.
			var numbereValue = value != null ? (value - UnixTimeFormatHelper.Min).Value.TotalMilliseconds : (double?)null;
			writer.WriteValue(numbereValue);
		}

		public override System.DateTime? ReadJson(JsonReader reader, System.Type objectType, System.DateTime? existingValue, bool hasExistingValue, JsonSerializer serializer)
		{
			JToken src = JToken.Load(reader);
		
			// Any token that is not a number, including null, gives null.
			if (src.Type != JTokenType.Float && src.Type != JTokenType.Integer)
			{
				return null;
			}

			// Integer tokens are also read as double, so 1500 and 1500.0 give the same date.
			var number = src.Value<double>();
			return UnixTimeFormatHelper.Min.AddMilliseconds(number);
		}
	}
}
