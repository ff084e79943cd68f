using System.Collections.Generic;

namespace Core.BrokerConfiguration
{
    public interface IDeserializeAndTranslateBrokerConfigurationJsonService
    {
        /// <summary>
        /// Never throws: problems come back as error messages, and the set counts as read only
        /// when there are none.
        /// </summary>
        (IReadOnlyCollection<IBrokerConfiguration>, IReadOnlyCollection<string>) Translate(string json, bool isDroid);
    }
}
