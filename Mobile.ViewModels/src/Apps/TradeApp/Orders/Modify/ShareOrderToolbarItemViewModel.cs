/*
 * Share toolbar button for the modify pending order screen. It turns the screen's current order
 * into a deep link and passes that link to the share service. The command is enabled only when the
 * order view model has no errors and the deep link creator reports ready, and the creator's
 * readiness event re-evaluates this. Dispose releases the command and unsubscribes from the
 * creator.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.Domain.Trading.Orders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Deeplink;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify
{
    [Export(InstanceKind.Transient, typeof(IShareOrderToolbarItemViewModel))]
    public class ShareOrderToolbarItemViewModel : ViewModel, IShareOrderToolbarItemViewModel
    {
        private readonly IModifyPendingOrderViewModel _orderViewModel;
        private readonly IShareLinkService _shareLinkService;
        private readonly ISignalDeepLinkCreator _signalDeepLinkCreator;

        public ShareOrderToolbarItemViewModel(IModifyPendingOrderViewModel orderViewModel,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            ISignalDeepLinkCreator signalDeepLinkCreator,
            IShareLinkService shareLinkService)
        {
            _orderViewModel = orderViewModel;
            _signalDeepLinkCreator = signalDeepLinkCreator;
            // Subscribed here and removed in Dispose; until it is removed, the creator holds a
            // reference to this item through the handler.
            _signalDeepLinkCreator.IsReadyChanged += OnIsReadyChanged;
            _shareLinkService = shareLinkService;

            // The can-execute check combines the screen's error state with the link creator's
            // readiness.
            Command = mobileRelayCommandFactory.Create(ExecuteShare,
                () => !_orderViewModel.HasErrors && _signalDeepLinkCreator.IsReady, true);
        }

        public TabToolbarItemKind Kind => TabToolbarItemKind.Share;

        public bool IsVisible => true;

        public IMobileCommand Command { get; }

        public string Title => MobileStrings.Share;

        /// <summary>
        /// Re-evaluates whether the command is enabled; the readiness handler calls this too.
        /// </summary>
        public void Refresh()
        {
            Command?.RaiseCanExecuteChanged();
        }

        private void OnIsReadyChanged()
        {
            Refresh();
        }

        private void ExecuteShare()
        {
            // Checks readiness again at execution time, because the command may run before a
            // readiness change has disabled it.
            if (!_signalDeepLinkCreator.IsReady)
            {
                return;
            }

            // Without an order on the screen there is nothing to link, so the share is skipped.
            if (!(_orderViewModel.Order is { } order))
            {
                return;
            }

            _shareLinkService.Share(_signalDeepLinkCreator.CreateForOrder(order));
        }


        public void Dispose()
        {
            Command.Dispose();
            _signalDeepLinkCreator.IsReadyChanged -= OnIsReadyChanged;
        }
    }
}
