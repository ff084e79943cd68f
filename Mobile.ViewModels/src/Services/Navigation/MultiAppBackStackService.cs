/*
 * Builds the back stack configuration used when switching to another top-level app. GetBackStack
 * chooses per app kind: Trade builds its own configuration from its parameters, FundsManagement
 * delegates to the funds management back stack service, and the remaining kinds get a stack made
 * by CreateOtherAppBackStack. A kind that the broker or build configuration reports as disabled is
 * only logged, and the stack is still built and returned. Unknown kinds throw
 * ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Invite;
using Mobile.Domain.Parameters;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(InstanceKind.Transient, typeof(IMultiAppBackStackService))]
    public sealed class MultiAppBackStackService : IMultiAppBackStackService
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IFundsManagementBackStackService _fundsManagementBackStackService;
        private readonly IInviteAppEnabilityProvider _inviteAppEnabilityProvider;

        public MultiAppBackStackService(IBrokerConfigurationRepository brokerConfigurationRepository,
                                        IFundsManagementBackStackService fundsManagementBackStackService,
                                        IBuildConfiguration buildConfiguration,
                                        IInviteAppEnabilityProvider inviteAppEnabilityProvider)
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _fundsManagementBackStackService = fundsManagementBackStackService;
            _buildConfiguration = buildConfiguration;
            _inviteAppEnabilityProvider = inviteAppEnabilityProvider;
        }

        /// <summary>
        /// The cancellation token is used only by the FundsManagement branch; every other branch
        /// returns without awaiting anything.
        /// </summary>
        public async Task<IBackStackConfiguration> GetBackStack(AppKind appKind, object appViewModelParameter, IPublicCancellationToken publicCancellationToken)
        {
            switch (appKind)
            {
                case AppKind.Trade:
                    // The as cast yields null when the parameter is not
                    // TradeAppViewModelParameters, and no enablement check is made for Trade.
                    return BackStackConfigurationFactory.TradeApp.Create(appViewModelParameter as TradeAppViewModelParameters);
                case AppKind.Copy:
                    if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsCopyEnabled)
                    {
                        LogError(appKind);
                    }
                    return CreateOtherAppBackStack(appKind, appViewModelParameter);
                case AppKind.Automate:
                    // Automate's enablement is checked only when the cross-broker type is not
                    // OnePassword; with OnePassword no error is logged, whatever the broker flag
                    // says.
                    if (_buildConfiguration.CrossBrokerType != Core.BrokerConfiguration.CrossBrokerType.OnePassword && !_brokerConfigurationRepository.CurrentBrokerConfiguration.IsAutomateEnabled)
                    {
                        LogError(appKind);
                    }
                    return CreateOtherAppBackStack(appKind, appViewModelParameter);
                case AppKind.Blotter:
                    if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsBlotterEnabled)
                    {
                        LogError(appKind);
                    }
                    return CreateOtherAppBackStack(appKind, appViewModelParameter);
                case AppKind.FundsManagement:
                    if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsFundsManagementEnabled)
                    {
                        LogError(appKind);
                    }
                    // Unlike the other kinds, the whole stack comes from the funds management back
                    // stack service, awaited with the caller's token.
                    return await _fundsManagementBackStackService.GetAvailableBackStack(appViewModelParameter, publicCancellationToken);
                case AppKind.Chat:
                    if (!_buildConfiguration.ChatEnabled)
                    {
                        LogError(appKind);
                    }
                    return CreateOtherAppBackStack(appKind, appViewModelParameter);
                case AppKind.Invite:
                    if (!_inviteAppEnabilityProvider.IsInviteAppEnabled)
                    {
                        LogError(appKind);
                    }
                    return CreateOtherAppBackStack(appKind, appViewModelParameter);
                default:
                    throw new ArgumentOutOfRangeException(nameof(appKind));
            }
        }

        /// <summary>
        /// Logs the current stack trace at info level before the developer error, so the caller
        /// that requested the disabled app can be traced. It does not stop navigation.
        /// </summary>
        private static void LogError(AppKind appKind)
        {
            _logger.Info(Environment.StackTrace);
            _logger.DevError($"Set {appKind}, but it is disabled in broker configuration");
        }

        /// <summary>
        /// Produces one or two entries. When the bottom menu is disabled, a TradeAppViewModel entry
        /// with no parameter goes first, ahead of the requested app. Example: Copy with the bottom
        /// menu disabled gives [TradeAppViewModel, Copy view model with its parameter]; with the
        /// bottom menu enabled, only the Copy entry.
        /// </summary>
        private IBackStackConfiguration CreateOtherAppBackStack(AppKind appKind, object appViewModelParameter)
        {
            var items = new List<IBackStackConfigurationItem>();
            if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsBottomMenuEnabled)
            {
                items.Add(new BackStackConfigurationItem(typeof(TradeAppViewModel), null));
            }

            // ToViewModelType maps the kind to its view model type; the caller's parameter is
            // attached to this entry only.
            items.Add(new BackStackConfigurationItem(appKind.ToViewModelType(), appViewModelParameter));

            return new BackStackConfiguration(items);
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MultiAppBackStackService));
    }
}
