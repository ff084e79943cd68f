/*
 * Stores a nullable struct, used for enums, as its name string. Reading parses the token's text
 * back with Enum.TryParse and yields null whenever parsing fails.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Mobile.Domain.Chart.JsonConverters
{
	public class EnumJsonConverter<T> : JsonConverter<T?> where T : struct
	{
		public override void WriteJson(JsonWriter writer, T? value, JsonSerializer serializer)
		{
			writer.WriteValue(value?.ToString());
		}

		public override T? ReadJson(JsonReader reader, System.Type objectType, T? existingValue, bool hasExistingValue, JsonSerializer serializer)
		{
			string? strValue = JToken.Load(reader).ToString();
			if (System.Enum.TryParse(strValue, out T value))
			{
				return value;
			}

			return null;
		}
	}
}
