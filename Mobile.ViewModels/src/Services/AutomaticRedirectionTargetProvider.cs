/*
 * Decides whether a request to open an app section must be sent elsewhere, and to which section.
 * Each section kind maps to a check that reads the broker configuration, build configuration,
 * invite enablement, a funds-management calculator or a separate Automate provider. When a check
 * says the section is unavailable, the caller is sent to the last shown app, or to Main if that is
 * the same section. A null result means no redirection.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Invite;
using Mobile.Domain.Parameters;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services
{
    [Export(typeof(IAutomaticRedirectionTargetProvider))]
    public sealed class AutomaticRedirectionTargetProvider : IAutomaticRedirectionTargetProvider
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IFundsManagementActionCalculator _fundsManagementActionCalculator;
        private readonly IInviteAppEnabilityProvider _inviteAppEnabilityProvider;
        private readonly ILastShownAppPersistenceService _lastShownAppPersistenceService;
        private readonly IAutomaticRedirectionFromAutomateTargetProvider _redirectionFromAutomateRedirectionService;

        public AutomaticRedirectionTargetProvider(
            IFundsManagementActionCalculator fundsManagementActionCalculator,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IInviteAppEnabilityProvider inviteAppEnabilityProvider,
            IAutomaticRedirectionFromAutomateTargetProvider redirectionFromAutomateRedirectionService,
            IBuildConfiguration buildConfiguration,
            ILastShownAppPersistenceService lastShownAppPersistenceService)
        {
            _fundsManagementActionCalculator = fundsManagementActionCalculator;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _inviteAppEnabilityProvider = inviteAppEnabilityProvider;
            _redirectionFromAutomateRedirectionService = redirectionFromAutomateRedirectionService;
            _buildConfiguration = buildConfiguration;
            _lastShownAppPersistenceService = lastShownAppPersistenceService;
        }

        /// <summary>
        /// Returns null to keep the requested section, otherwise the section to open instead. For
        /// example, opening Chat with ChatEnabled false and Copy last shown yields Copy, while Chat
        /// last shown yields Main.
        /// </summary>
        public async Task<AppKind?> CheckIfRedirectionNeeded(AppKind appToNavigateTo, object? parameters, IPublicCancellationToken cancellationToken)
        {
            // Main is never redirected. Only the FundsManagement and Automate checks are awaited
            // and use the token. Any other enum value throws ArgumentOutOfRangeException.
            var redirectionNeeded = appToNavigateTo switch
            {
                AppKind.Main => false,
                AppKind.Copy => CheckIfRedirectionFromCopyNeeded(),
                AppKind.Chat => CheckIfRedirectionFromChatNeeded(),
                AppKind.Blotter => CheckIfRedirectionFromBlotterNeeded(),
                AppKind.FundsManagement => await CheckIfRedirectionFromFundsManagementNeeded(cancellationToken),
                AppKind.Automate => await _redirectionFromAutomateRedirectionService.CheckIfRedirectionFromAutomateNeeded(cancellationToken),
                AppKind.Invite => CheckIfRedirectionFromInviteAppNeeded(),
                _ => throw new ArgumentOutOfRangeException(nameof(appToNavigateTo), appToNavigateTo, null)
            };

            if (redirectionNeeded == false)
                return null;

            // Falling back to Main keeps the caller from being sent straight back to the section
            // that was just found unavailable.
            return _lastShownAppPersistenceService.AppKind == appToNavigateTo ? AppKind.Main : _lastShownAppPersistenceService.AppKind;
        }

        /// <summary>
        /// Reads the current broker configuration on every call, so a broker change takes effect on
        /// the next navigation.
        /// </summary>
        private bool CheckIfRedirectionFromCopyNeeded() => _brokerConfigurationRepository.CurrentBrokerConfiguration.IsCopyEnabled == false;

        private bool CheckIfRedirectionFromChatNeeded() => _buildConfiguration.ChatEnabled == false;

        private bool CheckIfRedirectionFromBlotterNeeded() => _brokerConfigurationRepository.CurrentBrokerConfiguration.IsBlotterEnabled == false;

        /// <summary>
        /// Yields true only when the calculator reports FundsManagementAction.None. Null is passed
        /// as the calculator's first argument.
        /// </summary>
        private async Task<bool> CheckIfRedirectionFromFundsManagementNeeded(IPublicCancellationToken publicCancellationToken)
        {
            // As the automatic navigation's rule: any action but None means the section has something to offer.
            if (await _fundsManagementActionCalculator.GetAvailableFundsManagementAction(null, publicCancellationToken) != FundsManagementAction.None)
                return false;

            return true;
        }

        /// <summary>
        /// Redirects when the invite app is reported as disabled.
        /// </summary>
        private bool CheckIfRedirectionFromInviteAppNeeded() => _inviteAppEnabilityProvider.IsInviteAppEnabled == false;
    }
}
