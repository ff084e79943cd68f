/*
 * Turns one JSON object into a broker configuration; when that fails, it adds a message to the
 * caller's error list and returns null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Core.BrokerConfiguration
{
    public class BrokerConfigurationTranslator : IBrokerConfigurationTranslator
    {
        public IBrokerConfiguration Translate(JObject entry, ICollection<string> errors)
        {
            BrokerConfigurationEntry configuration;
            try
            {
                configuration = entry.ToObject<BrokerConfigurationEntry>();
            }
            catch (JsonException exception)
            {
                errors.Add(exception.Message);
                return null;
            }
            // ToObject leaves missing properties at their defaults, so {"Name":"X"} deserializes
            // but is rejected here and written to the errors as compact JSON.
            if (string.IsNullOrEmpty(configuration?.ImmutableSimplifiedName))
            {
                errors.Add("Broker configuration without ImmutableSimplifiedName: " + entry.ToString(Formatting.None));
                return null;
            }
            return configuration;
        }
    }
}
