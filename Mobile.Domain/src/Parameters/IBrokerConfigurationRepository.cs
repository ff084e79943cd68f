using System;
using System.Collections.Generic;
using Core.BrokerConfiguration;

namespace Mobile.Domain.Parameters
{
    /// <summary>
    ///     Repository for working with broker configurations
    /// </summary>
    public interface IBrokerConfigurationRepository
    {
        /// <summary>
        ///     The broker configuration that was selected by user
        /// </summary>
        IBrokerConfiguration CurrentBrokerConfiguration { get; }

        /// <summary>
        ///     Set of applicable broker configurations.
        /// </summary>
        Dictionary<string, IBrokerConfiguration> Set { get; }

        /// <summary>
        ///     An info about whether dynamic configuration was received.
        /// </summary>
        bool IsDynamicConfigurationReceived { get; }

        /// <summary>
        ///     Invoked when <see cref="CurrentBrokerConfiguration" /> has been changed.
        /// </summary>
        event Action CurrentBrokerConfigurationChanged;

        /// <summary>
        ///     Invoked when <see cref="Set" /> has been changed.
        /// </summary>
        event Action SetChanged;
    }
}
