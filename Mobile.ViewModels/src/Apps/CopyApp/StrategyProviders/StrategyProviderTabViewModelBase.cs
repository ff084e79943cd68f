/*
 * Abstract base for strategy-provider tabs that expose a link to copy or share. Subclasses supply
 * Link, Title and the analytics screen id, and the two commands built in the constructor act on
 * Link. Copying also shows a success popup that includes the link. The tab always has an empty
 * toolbar, and Dispose disposes both commands.
 */
using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.Domain.PopupNotifications;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
    public abstract class StrategyProviderTabViewModelBase: ViewModel, INavigatableViewModel
    {
        protected StrategyProviderTabViewModelBase(ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory,
                                                   ICopyTextToClipboardService clipboardService,
                                                   IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                   IShareLinkService shareLinkService)
        {
            _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
            _clipboardService = clipboardService;
            _shareLinkService = shareLinkService;

            // The commands wrap private methods that read the abstract Link when executed, so they
            // always use the subclass's current value.
            CopyCommand = mobileRelayCommandFactory.Create(CopyLink);
            ShareCommand = mobileRelayCommandFactory.Create(ShareLink);
        }

        public abstract string Link { get; }
        public abstract string Title { get; }
        public abstract string AnalyticScreenId { get; }

        public IMobileCommand CopyCommand { get; }
        public IMobileCommand ShareCommand { get; }

        private void ShareLink() =>
            _shareLinkService.Share(Link);

        /// <summary>
        /// The text goes to the clipboard first, then a success popup is shown with the localized
        /// message and the link itself.
        /// </summary>
        private void CopyLink()
        {
            _clipboardService.CopyToClipboard(Link);

            _singleStatePopupNotificationFactory.CreateSuccess(LocalizedStrings.MobileStrings.LinkIsCopiedToClipboard,
                                                               Link)
                                                .Show();
        }

        /// <summary>
        /// Every instance returns the same empty array, so tabs built on this base show no toolbar
        /// items.
        /// </summary>
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } =
            System.Array.Empty<IToolbarItemViewModel>();

        /// <summary>
        /// Subclasses that override this must call the base method, or neither command gets
        /// disposed.
        /// </summary>
        public virtual void Dispose()
        {
            ShareCommand.Dispose();
            CopyCommand.Dispose();
        }

        private readonly ICopyTextToClipboardService _clipboardService;
        private readonly IShareLinkService _shareLinkService;
        private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;
    }
}
