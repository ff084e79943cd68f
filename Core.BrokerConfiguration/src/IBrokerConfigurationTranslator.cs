using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Core.BrokerConfiguration
{
    public interface IBrokerConfigurationTranslator
    {
        /// <summary>
        /// Returns null, and adds the reason to errors, for an entry that is no valid
        /// configuration.
        /// </summary>
        IBrokerConfiguration Translate(JObject entry, ICollection<string> errors);
    }
}
