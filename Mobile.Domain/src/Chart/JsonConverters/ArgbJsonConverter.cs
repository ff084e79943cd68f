/*
 * Converts nullable Argb colours to and from JSON strings. Writing emits the hex string form, or
 * null for no colour. Reading loads any token as text and hands it to Argb.TryFromHexString.
 */
using Core.Tools.System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Mobile.Domain.Chart.JsonConverters
{
	public class ArgbJsonConverter : JsonConverter<Argb?>
	{
		public override void WriteJson(JsonWriter writer, Argb? value, JsonSerializer serializer)
		{
			writer.WriteValue(value?.ToHexString());
		}

		public override Argb? ReadJson(JsonReader reader, System.Type objectType, Argb? existingValue, bool hasExistingValue, JsonSerializer serializer)
		{
			string? strValue = JToken.Load(reader).ToString();
			return Argb.TryFromHexString(strValue);
		}
	}
}
