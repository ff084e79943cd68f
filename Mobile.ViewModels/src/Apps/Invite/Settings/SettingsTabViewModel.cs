/*
 * Keeps the URL of the invite settings web page shown in this web-view tab and reloads it on
 * several triggers: the URL service's readiness changing, a culture change made by the user, this
 * tab becoming current after a view that is not an invite tab, an external Settings update
 * request, and RefreshToken calls. Every trigger goes through RefreshUrl, which starts the
 * singular async operation only while the URL service reports ready. That operation runs
 * GetInviteUrl and writes a successful result into the thread-safe CurrentUrl field. The
 * constructor hooks four events, and Dispose unhooks all four and disposes what the constructor
 * created.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.ViewModels.Apps.Invite.Settings
{
    /// <summary>
    /// Exported as a shared instance under both the interface and the concrete type.
    /// </summary>
    [Export(InstanceKind.Shared, typeof(ISettingsTabViewModel), typeof(SettingsTabViewModel))]
    public class SettingsTabViewModel : ViewModel, ISettingsTabViewModel
    {
        #region Fields

        private readonly IMobileThreadSafeField<bool> _canGoBack;
        private readonly ICIdInviteUrlService _cIdUrlService;
        private readonly ICurrentCultureService _currentCultureService;
        /// <summary>
        /// Starts as an empty string and changes only when a URL request succeeds, so a failed
        /// request leaves the last good URL in place.
        /// </summary>
        private readonly IMobileThreadSafeField<string> _currentUrl;
        private readonly ISingularAsyncOperation _refreshUrlOperation;
        private readonly ITopViewModelService _topViewModelService;
        private readonly IUrlUpdateRequester _urlUpdateRequester;

        #endregion

        #region Construction

        public SettingsTabViewModel(
            ITopViewModelService topViewModelService,
            ICIdInviteUrlService cIdUrlService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IUrlUpdateRequester urlUpdateRequester,
            ICurrentCultureService currentCultureService,
            IFactory<IViewInteraction> viewInteractionFactory)
        {
            _topViewModelService = topViewModelService;
            _cIdUrlService = cIdUrlService;

            _currentUrl = this.CreateMutable(string.Empty);

            // GetInviteUrl is the body of this operation; RefreshUrl only starts it and does not
            // await it.
            _refreshUrlOperation = singularAsyncOperationFactory.Create(nameof(SettingsTabViewModel), GetInviteUrl);

            _cIdUrlService.IsReadyChanged += RefreshUrl;

            _currentCultureService = currentCultureService;
            _currentCultureService.CurrentCultureChangedByUser += RefreshUrl;
            _topViewModelService.TabOrNavigatableViewModelChanged += TopViewModelService_OnTabOrNavigatableViewModelChanged;
            // The first load is tried here, after the IsReadyChanged subscription above, so a
            // service that becomes ready later still triggers the load.
            RefreshUrl();

            _urlUpdateRequester = urlUpdateRequester;
            _urlUpdateRequester.UpdateRequested += HandleUrlUpdateRequest;

            GoBackViewInteraction = viewInteractionFactory.Create();
            _canGoBack = this.CreateMutable(false);
        }

        #endregion

        #region Implementation of IInvitePageHelpButtonHolderTabViewModel

        /// <summary>
        /// Composite format string with a {0} slot for the theme, so it has to be formatted before
        /// it can be loaded.
        /// </summary>
        public string HelpUrl => "https://help.tradeapp.example/app-invite/settings/?theme={0}&hideNavigation=true&hideSearch=true";
        #endregion

        #region Implementation of ITabViewModel

        /// <summary>
        /// No toolbar items; the cached empty array avoids allocating one per instance.
        /// </summary>
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = System.Array.Empty<IToolbarItemViewModel>();

        public string TabInfoMessage => null;

        #endregion

        #region Implementation of IWebViewContainerViewModel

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
        /// <summary>
        /// Created once from the factory in the constructor and never replaced.
        /// </summary>
        public IViewInteraction GoBackViewInteraction { get; }

        #endregion

        #region Implementation of IAnalyticIdProvider

        public string AnalyticScreenId => "InviteSettings";

        #endregion

        #region Implementation of ITitleProvider

        public string Title => MobileStrings.Settings;

        #endregion

        #region Private methods

        /// <summary>
        /// Refreshes only when this tab becomes current and the previous one is not an invite tab.
        /// For example, arriving from an unrelated page reloads the URL, while switching over from
        /// another IInviteTabViewModel does not.
        /// </summary>
        private void TopViewModelService_OnTabOrNavigatableViewModelChanged(object prev, object current)
        {
            if (current == this && !(prev is IInviteTabViewModel))
            {
                RefreshUrl();
            }
        }

        /// <summary>
        /// Requests for any other URL type are ignored, so only UrlType.Settings reloads this tab.
        /// </summary>
        private void HandleUrlUpdateRequest(UrlType urlType)
        {
            if (urlType != UrlType.Settings)
            {
                return;
            }

            RefreshUrl();
        }

        #endregion

        #region Base calls

        /// <summary>
        /// Public entry point that takes the same readiness-guarded path as the event handlers.
        /// </summary>
        public void RefreshToken()
        {
            RefreshUrl();
        }

        /// <summary>
        /// Does nothing while the URL service is not ready; the IsReadyChanged subscription calls
        /// this again when readiness changes.
        /// </summary>
        protected void RefreshUrl()
        {
            if (!_cIdUrlService.IsReady)
            {
                return;
            }

            _refreshUrlOperation.Start(null, null);
        }

        private async Task GetInviteUrl(IPublicCancellationToken cancellationToken)
        {
            // Readiness is checked again here, so no request is sent if the service is no longer
            // ready when the operation body runs.
            if (!_cIdUrlService.IsReady)
            {
                return;
            }

            var getInviteSettingsUrlResult = await _cIdUrlService.GetInviteSettingsUrl(cancellationToken);
            // On failure CurrentUrl stays unchanged and no error is reported from here.
            if (getInviteSettingsUrlResult.Succeed)
            {
                CurrentUrl = getInviteSettingsUrlResult.Url.NotNull();
            }
        }

        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Unhooks the four events subscribed in the constructor and disposes the operation and
        /// both thread-safe fields, so later events no longer reach RefreshUrl.
        /// </summary>
        public virtual void Dispose()
        {
            _urlUpdateRequester.UpdateRequested -= HandleUrlUpdateRequest;
            _cIdUrlService.IsReadyChanged -= RefreshUrl;
            _currentCultureService.CurrentCultureChangedByUser -= RefreshUrl;
            _refreshUrlOperation.Dispose();
            _currentUrl.Dispose();
            _topViewModelService.TabOrNavigatableViewModelChanged -= TopViewModelService_OnTabOrNavigatableViewModelChanged;
            _canGoBack.Dispose();
        }

        #endregion
    }
}
