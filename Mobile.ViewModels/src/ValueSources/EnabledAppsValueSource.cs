/*
 * Works out which apps appear in the app list, as an ordered, read-only array of AppKind. Quotes
 * is always listed. Every other entry depends on a provider, the current broker configuration, the
 * build configuration or the deposits funds-management source. The constructor hooks Invalidate to
 * five change events, so any of them marks the list stale. The next calculation then runs the full
 * iterator again. The build configuration has no event here, so a chat flag change appears only
 * after one of the other events.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Automate;
using Mobile.Domain.Invite;
using Mobile.Domain.Parameters;
using Mobile.Domain.Services.App;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.FundsManagementApp;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.ValueSources
{
    [Export(InstanceKind.SharedForAllUsagesPerScope, typeof(IEnabledAppsValueSource))]
    public sealed class EnabledAppsValueSource : ValueSource<IReadOnlyCollection<AppKind>>, IEnabledAppsValueSource
    {
        private readonly IAutomateAppEnabilityProvider _automateAppEnabilityProvider;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentAccountFundsManagementEnabledValueSource _currentAccountFundsManagementEnabledValueSource;
        private readonly IInviteAppEnabilityProvider _inviteAppEnabilityProvider;
        private readonly IInviteAppNameProvider _inviteAppNameProvider;

        public EnabledAppsValueSource(IAutomateAppEnabilityProvider automateAppEnabilityProvider,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IBuildConfiguration buildConfiguration,
            IFactory<FundsManagementTabKind, ICurrentAccountFundsManagementEnabledValueSource> currentAccountFundsManagementEnabledValueSourceFactory,
            IInviteAppEnabilityProvider inviteAppEnabilityProvider,
            IInviteAppNameProvider inviteAppNameProvider)
        {
            _automateAppEnabilityProvider = automateAppEnabilityProvider;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _buildConfiguration = buildConfiguration;
            // The Deposit app follows whether deposits are allowed for the current account.
            _currentAccountFundsManagementEnabledValueSource =
                currentAccountFundsManagementEnabledValueSourceFactory.Create(FundsManagementTabKind.Deposits);
            _inviteAppEnabilityProvider = inviteAppEnabilityProvider;
            _inviteAppNameProvider = inviteAppNameProvider;

            // All five events call the base Invalidate directly, with no filtering, so any change
            // from these sources leads to a full recalculation.
            _automateAppEnabilityProvider.EnabilityChanged += Invalidate;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += Invalidate;
            _currentAccountFundsManagementEnabledValueSource.Invalidated += Invalidate;
            _inviteAppEnabilityProvider.InviteAppEnabilityChanged += Invalidate;
            _inviteAppNameProvider.InviteAppNameChanged += Invalidate;
        }

        protected override IReadOnlyCollection<AppKind> CalculateValue()
        {
            var appItemsEnumerable = GetVisibleAppItems();

            // ToArray runs the iterator once and stores a fixed snapshot. Without it, every
            // enumeration would read the providers again and could see a different list.
            return appItemsEnumerable.ToArray();
        }

        /// <summary>
        /// Yield order sets display order: Quotes, AlgoTrading, Copy, Blotter, Invite, Chat,
        /// Deposit. Entries that are off are skipped and leave no gap.
        /// </summary>
        private IEnumerable<AppKind> GetVisibleAppItems()
        {
            yield return AppKind.Quotes;

            if (_automateAppEnabilityProvider.IsEnabled)
            {
                yield return AppKind.AlgoTrading;
            }

            if (_brokerConfigurationRepository.CurrentBrokerConfiguration.IsCopyEnabled)
            {
                yield return AppKind.Copy;
            }

            if (_brokerConfigurationRepository.CurrentBrokerConfiguration.IsBlotterEnabled)
            {
                yield return AppKind.Blotter;
            }

            // Invite needs both the enabled flag and an app name that passes HasChars. If the app
            // is enabled but the name is empty, Invite is left out.
            if (_inviteAppEnabilityProvider.IsInviteAppEnabled && _inviteAppNameProvider.GetAppName().HasChars())
            {
                yield return AppKind.Invite;
            }

            if (_buildConfiguration.ChatEnabled)
            {
                yield return AppKind.Chat;
            }

            // Only an explicit true from the deposits source counts, and both broker flags must
            // also hold. For example, if deposits are allowed and the deposit app is enabled but
            // funds management is off, there is no Deposit entry.
            if (_currentAccountFundsManagementEnabledValueSource.Value == true
                && _brokerConfigurationRepository.CurrentBrokerConfiguration.IsDepositAppEnabled
                && _brokerConfigurationRepository.CurrentBrokerConfiguration.IsFundsManagementEnabled)
            {
                yield return AppKind.Deposit;
            }
        }
    }
}
