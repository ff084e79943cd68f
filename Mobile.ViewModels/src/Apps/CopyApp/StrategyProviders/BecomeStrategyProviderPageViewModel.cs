/*
 * Builds the link that this tab shows for the current trader account, so it can be copied or
 * shared through the base class services. The link lives in a calculated field whose first value
 * is computed in the constructor. Change events from both the account provider and the broker
 * configuration repository ask that field to refresh, so the link follows whichever account and
 * broker configuration are current. Dispose detaches both handlers before handing over to the base
 * class.
 */
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Parameters;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.User;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
    [Export(typeof(IBecomeStrategyProviderPageViewModel), typeof(BecomeStrategyProviderPageViewModel))]
    public sealed class BecomeStrategyProviderPageViewModel : StrategyProviderTabViewModelBase, IBecomeStrategyProviderPageViewModel
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICalculatedField<string> _link;

        public BecomeStrategyProviderPageViewModel(ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory, ICopyTextToClipboardService clipboardService, IMobileRelayCommandFactory mobileRelayCommandFactory, IBuildConfiguration buildConfiguration, IShareLinkService shareLinkService, ICurrentTraderAccountProvider currentTraderAccountProvider, IBrokerConfigurationRepository brokerConfigurationRepository, IAnalyticService analyticService) : base(singleStatePopupNotificationFactory, clipboardService, mobileRelayCommandFactory, shareLinkService)
        {
            _buildConfiguration = buildConfiguration;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            // The three fields above must be assigned first, because TryGetLink() is called here
            // for the initial value and reads all of them.
            _link = CalculatedFields.CreateCalculatedField(this, nameof(Link), TryGetLink, TryGetLink());

            _currentTraderAccountProvider.CurrentTraderAccountChanged += OnCurrentTraderAccountChanged;
            // The opened event is tracked once per instance, when the page view model is
            // constructed.
            analyticService.Track(new BecomeStrategyProviderOpenedEvent());

            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;
        }

        public override string Link => _link.Value;

        public override string Title => MobileStrings.CopyView_BecomeStrategyProvider;

        public override string AnalyticScreenId => "BecomeStrategyProvider";

        /// <summary>
        /// The trader login is part of the link path, so a new current account means the link has
        /// to be recomputed.
        /// </summary>
        private void OnCurrentTraderAccountChanged()
        {
            _link.Refresh();
        }

        /// <summary>
        /// The PlantId in the link path comes from the current broker configuration, so a
        /// configuration change also recomputes the link.
        /// </summary>
        private void OnBrokerConfigurationOnCurrentBrokerConfigurationChanged()
        {
            _link.Refresh();
        }

        private string TryGetLink()
        {
            // With no current account there is no login to put in the path, so Link becomes an
            // empty string rather than null.
            if (_currentTraderAccountProvider.CurrentTraderAccount == null)
            {
                return string.Empty;
            }

            // Throws UriFormatException unless MiriNexWebUrl is a valid absolute URI.
            var baseUri = new Uri(_buildConfiguration.MiriNexWebUrl);
            // The leading slash makes the path replace any path already in MiriNexWebUrl, keeping
            // only its scheme and host.
            var result = new Uri(baseUri, string.Format("/copy/account/{0}-{1}", _currentTraderAccountProvider.CurrentTraderAccount.TraderLogin, _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId));
            // Example: TraderLogin 12345 and PlantId 7 give the path /copy/account/12345-7 under
            // the scheme and host of MiriNexWebUrl; AbsoluteUri returns the whole URI as an
            // escaped string.
            return result.AbsoluteUri;
        }

        public override void Dispose()
        {
            // Both handlers are removed so the provider and repository no longer hold this
            // instance or refresh _link after it is disposed.
            _currentTraderAccountProvider.CurrentTraderAccountChanged -= OnCurrentTraderAccountChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;
            base.Dispose();
        }
    }
}
