/*
 * Loads the built-in broker configurations once, on the first read of Set, and keys them by each
 * configuration's ImmutableSimplifiedName. Load reads the embedded resource as text, runs it
 * through the deserialize-and-translate service with the Android flag set, and turns any error
 * into an exception instead of returning part of a set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.BrokerConfiguration;

namespace Mobile.Droid.miriNex
{
    /// <summary>
    /// The broker configurations built into the app: Assets/PrecompiledBrokerConfigurationSet.json, shipped in
    /// this assembly and read on first use through the same translation as a downloaded set.
    /// </summary>
    public sealed partial class DroidPrecompiledBrokerConfigurationSetProvider
    {
        private const string ResourceName = "PrecompiledBrokerConfigurationSet.json";
        private Dictionary<string, IBrokerConfiguration> _set;

        /// <summary>
        /// A failed load throws out of this getter and leaves _set null, so the next read tries the
        /// whole load again.
        /// </summary>
        public Dictionary<string, IBrokerConfiguration> Set => _set ?? (_set = Load());

        private static Dictionary<string, IBrokerConfiguration> Load()
        {
            string json;
            // A missing resource gives a null stream, which becomes an InvalidOperationException
            // before the reader is built.
            using (var stream = typeof(DroidPrecompiledBrokerConfigurationSetProvider).Assembly.GetManifestResourceStream(ResourceName))
            using (var reader = new StreamReader(stream ?? throw new InvalidOperationException(ResourceName + " is not in the app")))
            {
                json = reader.ReadToEnd();
            }

            var service = new DeserializeAndTranslateBrokerConfigurationJsonService(new DeserializeBrokerConfigurationJsonService(), new BrokerConfigurationTranslator());
            var (configurations, errors) = service.Translate(json, isDroid: true);
            // A single error rejects the whole set. The message joins every error with commas.
            if (errors.Count != 0)
            {
                throw new InvalidOperationException(ResourceName + ": " + string.Join(", ", errors));
            }

            // Two configurations with the same ImmutableSimplifiedName make ToDictionary throw
            // ArgumentException.
            return configurations.ToDictionary(c => c.ImmutableSimplifiedName);
        }
    }
}
