using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Core.BrokerConfiguration
{
    public interface IDeserializeBrokerConfigurationJsonService
    {
        /// <summary>
        /// Reads the set: a JSON array with one object per broker. Malformed JSON throws
        /// JsonException.
        /// </summary>
        IReadOnlyList<JObject> Deserialize(string json, bool isDroid);
    }
}
