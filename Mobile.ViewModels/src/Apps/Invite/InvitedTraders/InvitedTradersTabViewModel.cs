/*
 * Drives the invited-traders tab by loading an invite URL from the CId URL service into CurrentUrl
 * and showing a badge from the invited-traders count repository. All URL loading goes through one
 * async operation started by RefreshUrl. RefreshUrl runs at construction and again on a readiness
 * change, on a culture change made by the user, and on an update request for the invited-traders
 * URL. CanGoBack is a settable flag that starts false and sits alongside GoBackViewInteraction.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Localization;
using Mobile.Domain.Repositories;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.Invite.InvitedTraders
{
    [Export(InstanceKind.PerOwner, typeof(IInvitedTradersTabViewModel), typeof(InvitedTradersTabViewModel))]
    public class InvitedTradersTabViewModel : ViewModel, IInvitedTradersTabViewModel
    {
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = Array.Empty<IToolbarItemViewModel>();
        
        private readonly ICalculatedField<string> _badgeTextField;
        private readonly IMobileThreadSafeField<bool> _canGoBack;
        private readonly ICIdInviteUrlService _cIdUrlService;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IMobileThreadSafeField<string> _currentUrl;
        private readonly IInvitedTradersCountRepository _invitedTradersCountRepository;
        private readonly ISingularAsyncOperation _refreshUrlOperation;
        private readonly IUrlUpdateRequester _urlUpdateRequester;

        public InvitedTradersTabViewModel(ICIdInviteUrlService cIdUrlService, ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IUrlUpdateRequester urlUpdateRequester, ICurrentCultureService currentCultureService, IInvitedTradersCountRepository invitedTradersCountRepository,
            IFactory<IViewInteraction> viewInteractionFactory)
        {
            _cIdUrlService = cIdUrlService;
            _currentCultureService = currentCultureService;
            _invitedTradersCountRepository = invitedTradersCountRepository;
            _urlUpdateRequester = urlUpdateRequester;
            // Starts empty and keeps its last value when a fetch fails or the service is not
            // ready.
            _currentUrl = MobileThreadSafeFields.CreateMutable<string>(this, string.Empty);
            // Reads the repository's display string on demand; RefreshBadgeText re-evaluates it
            // when the repository raises its change event.
            _badgeTextField = CalculatedFields.CreateCalculatedField(this,nameof(BadgeText), () => _invitedTradersCountRepository.InvitedTradersCountDisplayString);
            _cIdUrlService.IsReadyChanged += RefreshUrl;
            _currentCultureService.CurrentCultureChangedByUser += RefreshUrl;
            _urlUpdateRequester.UpdateRequested += HandleUrlUpdateRequest;
            _invitedTradersCountRepository.InvitedTradersCountDisplayStringChanged += RefreshBadgeText;
            _refreshUrlOperation = singularAsyncOperationFactory.Create(nameof(InvitedTradersTabViewModel), GetInvitedTradersUrl);
            GoBackViewInteraction = viewInteractionFactory.Create();
            _canGoBack = MobileThreadSafeFields.CreateMutable<bool>(this, false);
            // Called after _refreshUrlOperation exists, so a service that is already ready yields
            // a URL without waiting for an event.
            RefreshUrl();
        }

        public string AnalyticScreenId => "InvitedTraders";
        public string Title => MobileStrings.InvitedTradersTitle;
        public string TabInfoMessage => null;

        public string CurrentUrl
        {
            get => _currentUrl.Get();
            set => _currentUrl.Set(value);
        }

        public bool CanGoBack
        {
            get => _canGoBack.Get();
            set => _canGoBack.Set(value);
        }
        
        public IViewInteraction GoBackViewInteraction { get; }
        public string HelpUrl => "https://help.example/invite/invited-traders/?theme={0}&hideNavigation=true&hideSearch=true";
        public string BadgeText => _badgeTextField.Value;

        /// <summary>
        /// Each activation of the tab resets the repository's local counter.
        /// </summary>
        public void OnActivated()
        {
            _invitedTradersCountRepository.ResetLocalCounter();
        }

        public void OnDeactivated()
        {
            // do nothing
        }

        private void RefreshBadgeText()
        {
            _badgeTextField.Refresh();
        }

        private void HandleUrlUpdateRequest(UrlType urlType)
        {
            // Requests for other URL types are ignored by this tab.
            if (urlType == UrlType.InvitedTraders)
            {
                RefreshUrl();
            }
        }

        private void RefreshUrl()
        {
            // Nothing starts while the service is not ready; the IsReadyChanged subscription calls
            // this again when readiness changes.
            if (_cIdUrlService.IsReady)
            {
                _refreshUrlOperation.Start();
            }
        }

        private async Task GetInvitedTradersUrl(IPublicCancellationToken cancellationToken)
        {
            // Readiness is checked again because it can change between Start and this body
            // running.
            if (!_cIdUrlService.IsReady)
            {
                return;
            }
            var getUrlResult = await _cIdUrlService.GetInvitedTradersUrl(cancellationToken);
            // A failed result leaves CurrentUrl unchanged; a successful one must carry a non-null
            // Url, which NotNull enforces.
            if (getUrlResult.Succeed)
            {
                CurrentUrl = getUrlResult.Url.NotNull();
            }
        }
        
        /// <summary>
        /// All four handlers are removed before the operation is disposed, so no event can start an
        /// operation that has already been disposed.
        /// </summary>
        public virtual void Dispose()
        {
            _urlUpdateRequester.UpdateRequested -= HandleUrlUpdateRequest;
            _cIdUrlService.IsReadyChanged -= RefreshUrl;
            _currentCultureService.CurrentCultureChangedByUser -= RefreshUrl;
            _invitedTradersCountRepository.InvitedTradersCountDisplayStringChanged -= RefreshBadgeText;
            _refreshUrlOperation.Dispose();
            _currentUrl.Dispose();
            _canGoBack.Dispose();
        }
    }
}
