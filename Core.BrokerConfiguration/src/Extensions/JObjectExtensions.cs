using Newtonsoft.Json.Linq;

namespace Core.BrokerConfiguration.Extensions
{
    internal static class JObjectExtensions
    {
        /// <summary>
        /// A copy of the entry without the platform object; when apply is set, the platform
        /// object's values replace the entry's.
        /// </summary>
        internal static JObject WithPlatformOverrides(this JObject entry, string platformProperty, bool apply)
        {
            var result = (JObject)entry.DeepClone();
            var overrides = result[platformProperty] as JObject;
            result.Remove(platformProperty);
            if (apply && overrides != null)
            {
                result.Merge(overrides, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
            }
            return result;
        }
    }
}
