using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Mobile.Domain.Chart.JsonConverters
{
	/// <summary>
	/// Writes an indicator's parameter values as a JSON object keyed by the parameter's JSON name, and reads
	/// them back as plain values: whole numbers as long, other numbers as double, text as string (the
	/// indicator's parameters convert them to their types).
	/// </summary>
	public class IndicatorParametersJsonConverter : JsonConverter<Dictionary<string, object>>
	{
		public override void WriteJson(JsonWriter writer, Dictionary<string, object>? value, JsonSerializer serializer)
		{
			serializer.Serialize(writer, value);
		}

		public override Dictionary<string, object>? ReadJson(JsonReader reader, System.Type objectType, Dictionary<string, object>? existingValue, bool hasExistingValue, JsonSerializer serializer)
		{
			if (reader.TokenType == JsonToken.Null)
			{
				return null;
			}

			var dict = new Dictionary<string, object>();
			foreach (KeyValuePair<string, JToken?> item in JObject.Load(reader))
			{
				dict.Add(item.Key, ((JValue)item.Value!).Value!);
			}

			return dict;
		}
	}
}
