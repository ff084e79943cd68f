/*
 * Declares one check: whether the broker with the given immutable simplified name is available in
 * the current configuration.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Broker
{
    public interface IBrokerIsAvailableInCurrentConfigurationProvider
    {
        bool IsAvailable(string immutableSimplifiedBrokerName);
    }
}
