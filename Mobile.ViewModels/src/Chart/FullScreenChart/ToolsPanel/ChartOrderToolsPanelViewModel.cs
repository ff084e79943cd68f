/*
 * Drives the chart tools panel shown when a pending order is the selected item on the full-screen
 * chart. The selected item is read from the chart context's main-thread value and cast to IOrder,
 * and anything else counts as no order. Edit pushes the modify-pending-order screen and is enabled
 * only while the server connection reports ready. Share builds a deep link for the order and hands
 * it to the share service. The cancel command is rebuilt on each selection change so it targets
 * the order selected at that moment, and Dispose unhooks both handlers and disposes the commands.
 */
using System;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Container;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Commands.Orders;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Deeplink;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    [Export(typeof (IChartOrderToolsPanelViewModel), InstanceKind.Transient)]
    public sealed class ChartOrderToolsPanelViewModel : ViewModel, IChartOrderToolsPanelViewModel
    {
        private readonly IFactory<IOrder, ICancelPendingOrderCommand> _cancelPendingOrderCommandFactory;
        private readonly ICalculatedField<bool> _isShareVisible;
        private readonly INavigationService _navigationService;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly IShareLinkService _shareLinkService;
        private readonly ISignalDeepLinkCreator _signalDeepLinkCreator;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        /// <summary>
        /// Command bound to the order selected at the last update, or null when no order is
        /// selected. UpdateContextCommands disposes it and replaces it.
        /// </summary>
        private IMobileCommand _cancelCommand;

        public ChartOrderToolsPanelViewModel(IThreadSafeChartContext threadSafeChartContext, INavigationService navigationService,
            IServerConnectionStatusProvider serverConnectionStatusProvider, INavigationCommandFactory navigationCommandFactory,
            IFactory<IOrder, ICancelPendingOrderCommand> cancelPendingOrderCommandFactory, IMobileRelayCommandFactory mobileRelayCommandFactory,
            ISignalDeepLinkCreator signalDeepLinkCreator, IShareLinkService shareLinkService)
        {
            // The constructor and Dispose both assert the main thread, which is where the
            // selection's MainThreadValue is read and its change event is handled.
            ThreadAssert.IsMain();
            _threadSafeChartContext = threadSafeChartContext;
            _navigationService = navigationService;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _cancelPendingOrderCommandFactory = cancelPendingOrderCommandFactory;
            _signalDeepLinkCreator = signalDeepLinkCreator;
            _shareLinkService = shareLinkService;
            // Visibility follows the deep link creator's IsAvailable. Share separately requires
            // IsReady, so a visible button can still do nothing.
            _isShareVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsShareVisible), () => _signalDeepLinkCreator.IsAvailable);

            // Edit can execute only while the server connection is ready.
            // OnServerConnectionIsReadyChanged re-raises CanExecuteChanged so bound controls
            // re-evaluate it.
            EditCommand = navigationCommandFactory.Create(Edit, () => _serverConnectionStatusProvider.IsReady);
            ShareCommand = mobileRelayCommandFactory.Create(Share);

            _threadSafeChartContext.SelectedPriceScrollableItemContext.ChangedInMainThread += OnSelectedPriceScrollableItemChanged;
            _serverConnectionStatusProvider.IsReadyChanged += OnServerConnectionIsReadyChanged;

            // Builds the cancel command now, so a selection that already exists at construction
            // gets one without waiting for a change event.
            UpdateContextCommands();
        }

        #region Public properties

        public INavigationCommand EditCommand { get; }

        public bool IsShareVisible => _isShareVisible.Value;

        public IMobileCommand ShareCommand { get; }

        public IMobileCommand CancelCommand
        {
            get => _cancelCommand;
            // Raising PropertyChanged lets the view rebind to the new command instance, including
            // when it becomes null.
            private set
            {
                _cancelCommand = value;
                RaisePropertyChanged(nameof(CancelCommand));
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Re-reads the selection when the command runs. If the selection is no longer an order,
        /// nothing happens.
        /// </summary>
        private void Edit()
        {
            IOrder order = GetOrder();
            if (order == null)
            {
                return;
            }

            ModifyPendingOrderViewModelParameters parameters = new ModifyPendingOrderViewModelParameters
            {
                OrderId = order.Id,
                IsOpenedFromFullScreenChart = true
            };

            _navigationService.Push(typeof (ModifyPendingOrderViewModel), parameters);
        }

        private void Share()
        {
            IOrder order = GetOrder();

            // Stops when no order is selected or when the link creator is not ready.
            if (order == null || !_signalDeepLinkCreator.IsReady)
            {
                return;
            }

            var deeplinkModel = _signalDeepLinkCreator.CreateForOrder(order);

            _shareLinkService.Share(deeplinkModel);
        }

        private void OnServerConnectionIsReadyChanged()
        {
            EditCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Returns null for an empty selection and for any selected item that is not an IOrder,
        /// such as a position or a price alert.
        /// </summary>
        private IOrder GetOrder()
        {
            object mainThreadValue = _threadSafeChartContext.SelectedPriceScrollableItemContext.MainThreadValue;

            return mainThreadValue as IOrder;
        }

        private void OnSelectedPriceScrollableItemChanged()
        {
            UpdateContextCommands();
        }

        private void UpdateContextCommands()
        {
            // Disposes the previous command before replacing it, so a deselected or replaced order
            // does not keep a live cancel command.
            CancelCommand?.Dispose();

            IOrder order = GetOrder();

            if (order == null)
            {
                CancelCommand = null;
                return;
            }

            CancelCommand = _cancelPendingOrderCommandFactory.Create(order);
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Unsubscribes first so no handler can rebuild a command after disposal. It then disposes
        /// the fixed commands and the current cancel command, if there is one.
        /// </summary>
        public void Dispose()
        {
            ThreadAssert.IsMain();
            _threadSafeChartContext.SelectedPriceScrollableItemContext.ChangedInMainThread -= OnSelectedPriceScrollableItemChanged;
            _serverConnectionStatusProvider.IsReadyChanged -= OnServerConnectionIsReadyChanged;
            EditCommand.Dispose();
            ShareCommand.Dispose();
            CancelCommand?.Dispose();
        }

        #endregion
    }
}
