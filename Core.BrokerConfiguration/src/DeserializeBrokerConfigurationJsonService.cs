using System.Collections.Generic;
using System.Linq;
using Core.BrokerConfiguration.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Core.BrokerConfiguration
{
    /// <summary>
    /// An entry may hold an "Android" object; in Android builds its values replace the entry's
    /// own, elsewhere it is dropped.
    /// </summary>
    public class DeserializeBrokerConfigurationJsonService : IDeserializeBrokerConfigurationJsonService
    {
        internal const string AndroidOverrides = "Android";

        public IReadOnlyList<JObject> Deserialize(string json, bool isDroid)
        {
            if (!(JToken.Parse(json) is JArray entries))
            {
                throw new JsonSerializationException("Broker configuration set must be a JSON array");
            }
            return entries
                .Select(entry => entry as JObject ?? throw new JsonSerializationException("Broker configuration must be a JSON object: " + entry))
                .Select(entry => entry.WithPlatformOverrides(AndroidOverrides, isDroid))
                .ToList();
        }
    }
}
