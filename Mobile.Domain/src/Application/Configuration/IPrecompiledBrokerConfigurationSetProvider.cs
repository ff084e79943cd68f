/*
 * Exposes a broker configuration dictionary like the dynamic provider's, but with no events or
 * disposal.
 */
using Core.BrokerConfiguration;
using System.Collections.Generic;
using System;

namespace Mobile.Domain.Application.Configuration
{
    public interface IPrecompiledBrokerConfigurationSetProvider
    {
        /// <summary>Broker configurations by immutable simplified name.</summary>
        Dictionary<string, IBrokerConfiguration> Set { get; }
    }
}
