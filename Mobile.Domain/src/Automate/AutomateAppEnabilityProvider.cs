/*
 * Keeps a cached enabled flag, computed once in the constructor and computed again whenever the
 * broker configuration repository reports a new current configuration. EnabilityChanged is raised
 * only when the flag actually flips, and TryWaitForBecomeEnabled uses that event to let a caller
 * wait a bounded time. Dispose removes the repository subscription, so updates keep arriving until
 * it is called.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.BrokerConfiguration;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Parameters;

namespace Mobile.Domain.Automate
{
    /// <summary>
    /// The Automate app is enabled when the build allows it and, unless the build is a one-password cross
    /// broker build, the current broker's configuration allows it too. Always ready: both are known locally.
    /// </summary>
    public sealed class AutomateAppEnabilityProvider : ReadyStatusProviderBase, IAutomateAppEnabilityProvider, IDisposable
    {
        /// <summary>
        /// Upper bound for TryWaitForBecomeEnabled: after 10 seconds it returns even if the app is
        /// still disabled.
        /// </summary>
        private static readonly TimeSpan MaxWaitTime = TimeSpan.FromSeconds(10);
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;

        public AutomateAppEnabilityProvider(IBuildConfiguration buildConfiguration, IBrokerConfigurationRepository brokerConfigurationRepository)
        {
            _buildConfiguration = buildConfiguration;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            IsEnabled = CalculateIsEnabled();
            // Marked ready without raising events, since nothing can have subscribed before
            // construction ends.
            InitializeIsReadyWithoutTriggeringEvents(true);
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += Update;
        }

        public bool IsEnabled { get; private set; }

        public event Action EnabilityChanged;

        /// <summary>Ends when enabled, on cancellation or after MaxWaitTime, without throwing; read IsEnabled afterwards.</summary>
        public async Task TryWaitForBecomeEnabled(IPublicCancellationToken cancellationToken)
        {
            if (IsEnabled)
                return;

            // RunContinuationsAsynchronously stops the awaiting caller from resuming inline on the
            // thread that raises EnabilityChanged or cancels the token.
            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            void OnChanged()
            {
                if (IsEnabled)
                    completion.TrySetResult(true);
            }

            EnabilityChanged += OnChanged;
            try
            {
                // Cancellation completes the task with false instead of throwing. WhenAny also
                // ends when the delay runs out, and the token registration is disposed once either
                // happens.
                using (cancellationToken.SystemThreadingToken.Register(() => completion.TrySetResult(false)))
                    await Task.WhenAny(completion.Task, Task.Delay(MaxWaitTime));
            }
            finally
            {
                EnabilityChanged -= OnChanged;
            }
        }

        private bool CalculateIsEnabled()
        {
            // Example: the build allows it, the build is not one-password, and there is no current
            // broker configuration; then ?? false makes the result false.
            return _buildConfiguration.IsAutomateEnabled
                   && (_buildConfiguration.CrossBrokerType == CrossBrokerType.OnePassword
                       || (_brokerConfigurationRepository.CurrentBrokerConfiguration?.IsAutomateEnabled ?? false));
        }

        private void Update()
        {
            var isEnabled = CalculateIsEnabled();
            if (isEnabled == IsEnabled)
                return;
            IsEnabled = isEnabled;
            EnabilityChanged.Raise();
        }

        public void Dispose()
        {
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= Update;
        }
    }
}
