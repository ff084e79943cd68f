/*
 * Deserializes the configuration JSON into entries, translates each one and returns the accepted
 * configurations together with every error met. Entries that fail translation or repeat a name are
 * skipped and reported while the rest continue. A JsonException from deserialization ends the loop
 * but keeps the configurations gathered so far.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Core.BrokerConfiguration
{
    /// <summary>
    /// Configurations are keyed by ImmutableSimplifiedName later, so a name given twice is an
    /// error.
    /// </summary>
    public class DeserializeAndTranslateBrokerConfigurationJsonService : IDeserializeAndTranslateBrokerConfigurationJsonService
    {
        private readonly IDeserializeBrokerConfigurationJsonService _deserializeService;
        private readonly IBrokerConfigurationTranslator _translator;

        public DeserializeAndTranslateBrokerConfigurationJsonService(IDeserializeBrokerConfigurationJsonService deserializeService, IBrokerConfigurationTranslator translator)
        {
            _deserializeService = deserializeService;
            _translator = translator;
        }

        public (IReadOnlyCollection<IBrokerConfiguration>, IReadOnlyCollection<string>) Translate(string json, bool isDroid)
        {
            var configurations = new List<IBrokerConfiguration>();
            var errors = new List<string>();
            try
            {
                // The default comparer is ordinal and case-sensitive, so "abc" and "ABC" count as
                // different names.
                var names = new HashSet<string>();
                // isDroid is only passed on to the deserializer.
                foreach (var entry in _deserializeService.Deserialize(json, isDroid))
                {
                    var configuration = _translator.Translate(entry, errors);
                    if (configuration == null)
                    {
                        continue;
                    }
                    // The first entry with a given name wins: for names A, B, A the result holds A
                    // and B, plus one error naming A.
                    if (!names.Add(configuration.ImmutableSimplifiedName))
                    {
                        errors.Add("Broker configuration is given twice: " + configuration.ImmutableSimplifiedName);
                        continue;
                    }
                    configurations.Add(configuration);
                }
            }
            catch (JsonException exception)
            {
                errors.Add(exception.Message);
            }
            return (configurations, errors);
        }
    }
}
