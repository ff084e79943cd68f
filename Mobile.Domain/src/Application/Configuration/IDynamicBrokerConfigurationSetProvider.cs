/*
 * Exposes the same broker configuration dictionary shape as
 * IPrecompiledBrokerConfigurationSetProvider, plus two parameterless events and disposal by its
 * owner.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Listeners;
using Mobile.Domain.Network;
using Mobile.Domain.Time;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Domain.Application.Configuration
{
    public interface IDynamicBrokerConfigurationSetProvider : IDisposable
    {
        /// <summary>Broker configurations by immutable simplified name.</summary>
        Dictionary<string, IBrokerConfiguration> Set { get; }
        event Action Changed;

        /// <summary>
        /// This event is separate from Changed. Both carry no data, so handlers re-read Set to see
        /// the contents.
        /// </summary>
        event Action BrokerConfigurationSetReceived;

    }
}
