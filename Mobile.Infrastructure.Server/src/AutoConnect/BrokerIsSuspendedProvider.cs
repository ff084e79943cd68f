/*
 * Answers whether a broker, or the current broker, is suspended by reading the broker
 * configuration repository on every call, so nothing is cached here. Both of the repository's
 * change events are forwarded as one Changed event so listeners ask again. The subscriptions made
 * in the constructor stay until Dispose removes them.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Broker;
using Mobile.Domain.Parameters;

namespace Mobile.Infrastructure.Server.AutoConnect
{
    /// <summary>
    /// A broker is suspended when its configuration says so. The broker is found by its key in the
    /// configuration set, its name or its immutable simplified name, ignoring case; an unknown
    /// broker is not suspended.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IBrokerIsSuspendedProvider))]
    public sealed class BrokerIsSuspendedProvider : IBrokerIsSuspendedProvider, IDisposable
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;

        public BrokerIsSuspendedProvider(IBrokerConfigurationRepository brokerConfigurationRepository)
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _brokerConfigurationRepository.SetChanged += OnConfigurationChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnConfigurationChanged;
        }

        public event Action Changed;

        public bool IsSuspended(string brokerName)
        {
            if (brokerName == null)
            {
                return false;
            }

            var set = _brokerConfigurationRepository.Set;

            // An exact key match decides the answer, even when that configuration is not
            // suspended; the name search below runs only when the key is absent.
            if (set != null && set.TryGetValue(brokerName, out var configuration))
            {
                return configuration.IsSuspended;
            }

            // Without a set the answer is false, because comparing the null from set?. with true
            // gives false.
            return set?.Values.Any(c => c.IsSuspended &&
                (string.Equals(c.Name, brokerName, StringComparison.OrdinalIgnoreCase) ||
                 string.Equals(c.ImmutableSimplifiedName, brokerName, StringComparison.OrdinalIgnoreCase))) == true;
        }

        public bool IsCurrentBrokerSuspended()
        {
            return _brokerConfigurationRepository.CurrentBrokerConfiguration?.IsSuspended == true;
        }

        private void OnConfigurationChanged()
        {
            Changed.Raise();
        }

        public void Dispose()
        {
            // Removes the same handler from both events, so a disposed provider raises Changed no
            // more.
            _brokerConfigurationRepository.SetChanged -= OnConfigurationChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnConfigurationChanged;
        }
    }
}
