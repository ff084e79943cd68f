/*
 * Writes and reads a map of indicator lines as a JSON object whose property names are the
 * dictionary keys. Values go through the passed serializer when writing and through ToObject when
 * reading.
 */
using System.Collections.Generic;
using Mobile.Domain.Chart.JsonObjects;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Mobile.Domain.Chart.JsonConverters
{
	public class IndicatorLinesJsonConverter : JsonConverter<Dictionary<string, IndicatorLineJson>>
	{
		public override void WriteJson(JsonWriter writer, Dictionary<string, IndicatorLineJson>? value, JsonSerializer serializer)
		{
			if (value == null)
			{
				writer.WriteNull();
				return;
			}

			writer.WriteStartObject();
			foreach (KeyValuePair<string, IndicatorLineJson> item in value)
			{
				writer.WritePropertyName(item.Key);
				// Serializing through the passed serializer keeps its settings and the attribute
				// converters on IndicatorLineJson.
				serializer.Serialize(writer, item.Value);
			}

			writer.WriteEndObject();
		}

		public override Dictionary<string, IndicatorLineJson>? ReadJson(JsonReader reader, System.Type objectType, Dictionary<string, IndicatorLineJson>? existingValue, bool hasExistingValue, JsonSerializer serializer)
		{
			// JSON null is handled before JObject.Load, because that call throws on any token that
			// does not start an object.
			if (reader.TokenType == JsonToken.Null)
			{
				return null;
			}

			var jo = JObject.Load(reader);
			if (jo.Type != JTokenType.Object)
			{
				return null;
			}

			var dict = new Dictionary<string, IndicatorLineJson>();

			foreach (KeyValuePair<string, JToken> item in jo)
			{
				// ToObject uses a default serializer here; a JSON null value becomes a null entry
				// in the dictionary.
				dict.Add(item.Key, item.Value.ToObject<IndicatorLineJson>());
			}

			return dict;
		}
	}
}
