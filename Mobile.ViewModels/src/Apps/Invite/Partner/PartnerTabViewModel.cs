/*
 * Exposes the partner invite page address as CurrentUrl, fetched from the invite URL service,
 * together with back-navigation state for the view. Fetches run through a singular async
 * operation. They start once at construction, and again when the service's readiness changes, when
 * the user changes culture, and when an update is requested for the partner URL type. RefreshUrl
 * and the fetch itself both return early while the service is not ready. A failed fetch leaves the
 * previous URL in place.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Core.Binding.Interaction;
using Core.Container;
using Core.Tools.Extensions;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.Invite.Partner
{
    [Export(InstanceKind.Transient, typeof(IPartnerTabViewModel), typeof(PartnerTabViewModel))]
    public class PartnerTabViewModel : ViewModel, IPartnerTabViewModel
    {
        private readonly IMobileThreadSafeField<bool> _canGoBack;
        private readonly ICIdInviteUrlService _cIdUrlService;
        private readonly ICurrentCultureService _currentCultureService;
        /// <summary>
        /// Empty until the first successful fetch.
        /// </summary>
        private readonly IMobileThreadSafeField<string> _currentUrl;
        private readonly IMobileThreadSafeField<bool> _horizontalScrollDisabled;
        private readonly ISingularAsyncOperation _refreshUrlOperation;
        private readonly IUrlUpdateRequester _urlUpdateRequester;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = Array.Empty<IToolbarItemViewModel>();

        public PartnerTabViewModel(ICIdInviteUrlService cIdUrlService, ISingularAsyncOperationFactory singularAsyncOperationFactory, IUrlUpdateRequester urlUpdateRequester,
            ICurrentCultureService currentCultureService, IFactory<IViewInteraction> viewInteractionFactory)
        {
            _horizontalScrollDisabled = this.CreateMutable(true);

            _cIdUrlService = cIdUrlService;
            _currentUrl = this.CreateMutable(string.Empty);

            _refreshUrlOperation = singularAsyncOperationFactory.Create($"{nameof(PartnerTabViewModel)}", GetInviteUrl);
            // IsReadyChanged fires in both directions; RefreshUrl ignores the change when the
            // service is not ready.
            _cIdUrlService.IsReadyChanged += RefreshUrl;
            _currentCultureService = currentCultureService;
            _currentCultureService.CurrentCultureChangedByUser += RefreshUrl;
            // An immediate attempt covers a service that is already ready, for which no ready
            // change may follow.
            RefreshUrl();

            _urlUpdateRequester = urlUpdateRequester;
            _urlUpdateRequester.UpdateRequested += HandleUrlUpdateRequest;

            GoBackViewInteraction = viewInteractionFactory.Create();
            _canGoBack = this.CreateMutable(false);
        }

        public string AnalyticScreenId => "InvitePartner";
        public string Title => MobileStrings.PartnerInviteTabName;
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
        public string HelpUrl => "https://help.invite.example/partner/?theme={0}&hideNavigation=true&hideSearch=true";

        private void HandleUrlUpdateRequest(UrlType urlType)
        {
            // Update requests for other URL types are ignored.
            if (urlType == UrlType.InvitePartner)
            {
                RefreshUrl();
            }
        }
        protected void RefreshUrl()
        {
            if (!_cIdUrlService.IsReady)
            {
                return;
            }
            _refreshUrlOperation.Start();
        }

        private async Task GetInviteUrl(IPublicCancellationToken cancellationToken)
        {
            // Checked again because readiness can drop between Start and the moment the operation
            // runs.
            if (!_cIdUrlService.IsReady)
            {
                return;
            }
            var result = await _cIdUrlService.GetInvitePartnerUrl(cancellationToken);
            // On failure CurrentUrl keeps its last value, initially the empty string.
            if (result.Succeed)
            {
                CurrentUrl = result.Url.NotNull();
            }
        }

        #region IDisposable Methods

        public virtual void Dispose()
        {
            // All three triggers are detached before the operation is disposed, so no new fetch
            // can start during teardown.
            _urlUpdateRequester.UpdateRequested -= HandleUrlUpdateRequest;
            _horizontalScrollDisabled.Dispose();
            _cIdUrlService.IsReadyChanged -= RefreshUrl;
            _currentCultureService.CurrentCultureChangedByUser -= RefreshUrl;
            _refreshUrlOperation.Dispose();

            _currentUrl.Dispose();
            _canGoBack.Dispose();
        }

        #endregion
    }
}
