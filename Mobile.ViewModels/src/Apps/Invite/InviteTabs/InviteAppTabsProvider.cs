/*
 * Decides which invite tabs exist and in what order. Each tab view model is obtained from its Lazy
 * wrapper and registered with the active-tab registry. Readiness comes from the ReadyStatusWrapper
 * base built on the sponsor info repository; until it is ready, GetTabs returns nothing.
 * Invalidated fires when readiness or sponsor info changes, which tells the owner to call GetTabs
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Core.Tools.Extensions;
using Mobile.Domain.Extensions;
using Mobile.Domain.Social;
using Mobile.ViewModels.Apps.Invite.InviteLink;
using Mobile.ViewModels.Apps.Invite.InvitedTraders;
using Mobile.ViewModels.Apps.Invite.Partner;
using Mobile.ViewModels.Apps.Invite.Settings;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.ViewModels.Apps.Invite.InviteTabs
{
    [Export(InstanceKind.Transient, typeof(IInviteAppTabsProvider))]
    public class InviteAppTabsProvider : ReadyStatusWrapper, IInviteAppTabsProvider
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        /// <summary>
        /// Lazy wrappers defer building each tab view model; the partner wrapper is not touched at
        /// all while sponsor info is unavailable.
        /// </summary>
        private readonly Lazy<IInvitedTradersTabViewModel> _invitedTradersTabViewModel;
        private readonly Lazy<IInviteLinkTabViewModel> _inviteLinkTabViewModel;
        private readonly Lazy<IPartnerTabViewModel> _partnerTabViewModel;
        private readonly Lazy<ISettingsTabViewModel> _settingsTabViewModel;
        private readonly ISponsorInfoRepository _sponsorInfoRepository;

        public InviteAppTabsProvider(IActiveTabViewModelRegistry activeTabViewModelRegistry, ISponsorInfoRepository sponsorInfoRepository, Lazy<IInviteLinkTabViewModel> inviteLinkTabViewModel,
            Lazy<IInvitedTradersTabViewModel> invitedTradersTabViewModel, Lazy<IPartnerTabViewModel> partnerTabViewModel, Lazy<ISettingsTabViewModel> settingsTabViewModel) : base(sponsorInfoRepository)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            _sponsorInfoRepository = sponsorInfoRepository;
            _inviteLinkTabViewModel = inviteLinkTabViewModel;
            _invitedTradersTabViewModel = invitedTradersTabViewModel;
            _partnerTabViewModel = partnerTabViewModel;
            _settingsTabViewModel = settingsTabViewModel;

            _sponsorInfoRepository.SponsorInfoChanged += OnSponsorInfoChanged;
        }

        /// <summary>
        /// Materialises the iterator so callers get a fixed array. When ready with sponsor info
        /// available it holds four tabs: partner, link, traders and settings. Without sponsor info
        /// it holds three, and when not ready it is empty.
        /// </summary>
        public ITabViewModel[] GetTabs()
        {
            return GetTabsInternal().ToArray();
        }

        public event Action Invalidated;

        private IEnumerable<ITabViewModel> GetTabsInternal()
        {
            if (!IsReady)
            {
                yield break;
            }

            // Null sponsor info counts as unavailable, so the partner tab is left out.
            if (_sponsorInfoRepository.SponsorInfo?.IsAvailable ?? false)
            {
                yield return _partnerTabViewModel.CreateAndRegister(_activeTabViewModelRegistry);
            }

            yield return _inviteLinkTabViewModel.CreateAndRegister(_activeTabViewModelRegistry);
            yield return _invitedTradersTabViewModel.CreateAndRegister(_activeTabViewModelRegistry);
            yield return _settingsTabViewModel.CreateAndRegister(_activeTabViewModelRegistry);
        }

        /// <summary>
        /// Raised on every readiness change in either direction; the owner checks IsReady itself
        /// before rebuilding.
        /// </summary>
        protected override void OnIsReadyStatusChanged()
        {
            Invalidated.Raise();
        }

        private void OnSponsorInfoChanged()
        {
            Invalidated.Raise();
        }

        /// <summary>
        /// Each Lazy is passed to UnregisterAndDisposeIfCreated, including the partner one that
        /// GetTabs may never have used.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            _sponsorInfoRepository.SponsorInfoChanged -= OnSponsorInfoChanged;

            _inviteLinkTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _invitedTradersTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _partnerTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
            _settingsTabViewModel.UnregisterAndDisposeIfCreated(_activeTabViewModelRegistry);
        }
    }
}
