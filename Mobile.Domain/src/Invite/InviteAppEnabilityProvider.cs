/*
 * Works out whether the invite app is enabled and announces changes to that flag. The flag is true
 * only when the build's CrossBrokerType is not Fx and the current broker configuration enables the
 * invite app. It is computed once at construction and again each time the repository reports a new
 * current broker configuration.
 */
using System;
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Parameters;

namespace Mobile.Domain.Invite
{
	[Export(typeof(IInviteAppEnabilityProvider))]
	public class InviteAppEnabilityProvider : IInviteAppEnabilityProvider
	{
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly IBuildConfiguration _buildConfiguration;

		public InviteAppEnabilityProvider(
			IBrokerConfigurationRepository brokerConfigurationRepository,
			IBuildConfiguration buildConfiguration)
		{
			_brokerConfigurationRepository = brokerConfigurationRepository;
			_buildConfiguration = buildConfiguration;
			_brokerConfigurationRepository.CurrentBrokerConfigurationChanged += CheckIfInviteAppEnabilityChanged;
			IsInviteAppEnabled = CalculateInviteAppEnability();
		}

		public bool IsInviteAppEnabled { get; private set; }

		public event Action InviteAppEnabilityChanged;

		private bool CalculateInviteAppEnability() =>
			_buildConfiguration.CrossBrokerType != CrossBrokerType.Fx &&
			_brokerConfigurationRepository.CurrentBrokerConfiguration.IsInviteAppEnabled;

		/// <summary>
		/// InviteAppEnabilityChanged is raised only when the recomputed value differs from the
		/// stored one, so a configuration change that leaves the result unchanged raises nothing.
		/// </summary>
		private void CheckIfInviteAppEnabilityChanged()
		{
			var newIsInviteAppEnabled = CalculateInviteAppEnability();
			if (IsInviteAppEnabled == newIsInviteAppEnabled)
				return;

			IsInviteAppEnabled = newIsInviteAppEnabled;
			InviteAppEnabilityChanged?.Invoke();
		}

		public void Dispose()
		{
			_brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= CheckIfInviteAppEnabilityChanged;
		}
	}
}
