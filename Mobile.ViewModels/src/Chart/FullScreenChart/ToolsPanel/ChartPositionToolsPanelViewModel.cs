/*
 * Drives the chart tools panel shown when an open position is the selected item on the full-screen
 * chart. The selection is read from the chart context's main-thread value and cast to IPosition.
 * Edit opens the tabbed modify-position screen and is enabled only while the server connection is
 * ready. Share creates a position deep link when the creator is ready. The double, reverse and two
 * close commands are each bound to one position, so all four are disposed and recreated on every
 * selection change, and set to null when no position is selected. All four share one
 * PositionCommandExecutionContext that lives as long as this view model.
 */
using Mobile.Domain.Trade;
using System;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Commands.Positions;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Deeplink;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    [Export(typeof (IChartPositionToolsPanelViewModel), InstanceKind.Transient)]
    public sealed class ChartPositionToolsPanelViewModel : ViewModel, IChartPositionToolsPanelViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IPositionTradingCommandsFactory _positionTradingCommandsFactory;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly IShareLinkService _shareLinkService;
        private readonly ISignalDeepLinkCreator _signalDeepLinkCreator;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        /// <summary>
        /// Per-position commands. Each is null while no position is selected, and
        /// UpdateStandaloneCommands replaces all four together.
        /// </summary>
        private IMobileCommand _closeDoubleTapCommand;
        private IMobileCommand _closeSingleTapCommand;
        private IMobileCommand _doubleCommand;
        private IMobileCommand _reverseCommand;

        /// <summary>
        /// A single readonly execution context that every position command receives. It is kept
        /// across selection changes rather than recreated with the commands.
        /// </summary>
        private readonly PositionCommandExecutionContext _positionCommandExecutionContext = new PositionCommandExecutionContext();
        private readonly ICalculatedField<bool> _isShareVisible;

        public ChartPositionToolsPanelViewModel(IThreadSafeChartContext threadSafeChartContext, INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory, IPositionTradingCommandsFactory positionTradingCommandsFactory,
            IServerConnectionStatusProvider serverConnectionStatusProvider, IMobileRelayCommandFactory mobileRelayCommandFactory,
            ISignalDeepLinkCreator signalDeepLinkCreator, IShareLinkService shareLinkService)
        {
            // Asserts the main thread, where the selection's MainThreadValue is read and its
            // change event is handled. Dispose makes the same check.
            ThreadAssert.IsMain();
            _threadSafeChartContext = threadSafeChartContext;
            _navigationService = navigationService;
            _positionTradingCommandsFactory = positionTradingCommandsFactory;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _signalDeepLinkCreator = signalDeepLinkCreator;
            _shareLinkService = shareLinkService;

            // Edit can execute only while the server connection is ready.
            // OnServerConnectionIsReadyChanged re-raises CanExecuteChanged when that changes.
            EditCommand = navigationCommandFactory.Create(Edit, () => _serverConnectionStatusProvider.IsReady);
            ShareCommand = mobileRelayCommandFactory.Create(Share);
            // Visibility follows the creator's IsAvailable, while Share itself requires IsReady.
            _isShareVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsShareVisible), () => _signalDeepLinkCreator.IsAvailable);

            _threadSafeChartContext.SelectedPriceScrollableItemContext.ChangedInMainThread += OnSelectedPriceScrollableItemChanged;
            _serverConnectionStatusProvider.IsReadyChanged += OnServerConnectionIsReadyChanged;

            // Builds the four position commands now, so a position already selected at
            // construction is covered before any change event arrives.
            UpdateStandaloneCommands();
        }

        #region Public properties

        public INavigationCommand EditCommand { get; }

        public IMobileCommand DoubleCommand
        {
            get => _doubleCommand;
            // Each private setter raises PropertyChanged so the view rebinds to the new command or
            // to null. The other three command properties behave the same way.
            private set
            {
                _doubleCommand = value;
                RaisePropertyChanged(nameof(DoubleCommand));
            }
        }

        public IMobileCommand ReverseCommand
        {
            get => _reverseCommand;
            private set
            {
                _reverseCommand = value;
                RaisePropertyChanged(nameof(ReverseCommand));
            }
        }

        public bool IsShareVisible => _isShareVisible.Value;

        public IMobileCommand ShareCommand { get; }

        public IMobileCommand CloseSingleTapCommand
        {
            get => _closeSingleTapCommand;
            private set
            {
                _closeSingleTapCommand = value;
                RaisePropertyChanged(nameof(CloseSingleTapCommand));
            }
        }

        public IMobileCommand CloseDoubleTapCommand
        {
            get => _closeDoubleTapCommand;
            private set
            {
                _closeDoubleTapCommand = value;
                RaisePropertyChanged(nameof(CloseDoubleTapCommand));
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns null for an empty selection and for items that are not positions, such as orders
        /// or price alerts.
        /// </summary>
        private IPosition GetPosition()
        {
            object mainThreadValue =  _threadSafeChartContext.SelectedPriceScrollableItemContext.MainThreadValue;

            return mainThreadValue as IPosition;
        }

        /// <summary>
        /// Reads the selection when the command runs, and does nothing if no position is selected.
        /// </summary>
        private void Edit()
        {
            IPosition position = GetPosition();
            if (position == null)
            {
                return;
            }

            // The modify screen receives both the id and the symbol name, plus a flag marking that
            // it was opened from the full-screen chart.
            ModifyPositionTabbedViewModelParameters parameters = new ModifyPositionTabbedViewModelParameters()
            {
                PositionId = position.Id,
                SymbolName = position.SymbolName,
                IsOpenedFromFullScreenChart = true
            };

            _navigationService.Push(typeof (ModifyPositionTabbedViewModel), parameters);
        }

        private void Share()
        {
            IPosition position = GetPosition();

            // Stops when no position is selected or when the link creator is not ready, even if
            // the button is visible.
            if (position == null || !_signalDeepLinkCreator.IsReady)
            {
                return;
            }

            var deeplinkModel = _signalDeepLinkCreator.CreateForPosition(position);

            _shareLinkService.Share(deeplinkModel);
        }

        private void OnServerConnectionIsReadyChanged()
        {
            EditCommand.RaiseCanExecuteChanged();
        }

        private void OnSelectedPriceScrollableItemChanged()
        {
            UpdateStandaloneCommands();
        }

        /// <summary>
        /// Runs at construction and on every selection change. It disposes all four current
        /// commands first, then either clears them or creates a fresh set bound to the newly
        /// selected position.
        /// </summary>
        private void UpdateStandaloneCommands()
        {
            DoubleCommand?.Dispose();
            ReverseCommand?.Dispose();
            CloseSingleTapCommand?.Dispose();
            CloseDoubleTapCommand?.Dispose();

            IPosition position = GetPosition();

            if (position == null)
            {
                DoubleCommand = null;
                ReverseCommand = null;
                CloseSingleTapCommand = null;
                CloseDoubleTapCommand = null;
                return;
            }

            // Each factory call gets the selected position, the shared execution context and a
            // string argument. The double and reverse commands get distinct strings.
            DoubleCommand = _positionTradingCommandsFactory.CreateDoublePositionConfirmationCommand(position, _positionCommandExecutionContext,
                "modifyPositionOnChart_Double");
            ReverseCommand = _positionTradingCommandsFactory.CreateReversePositionConfirmationCommand(position, _positionCommandExecutionContext,
                "modifyPositionOnChart_Reverse");
            // Both close variants get the same string and VwapCalculationMode.Close. They differ
            // only in which factory method creates them: single-tap or double-tap.
            CloseSingleTapCommand = _positionTradingCommandsFactory.CreateClosePositionSingleTapCommand(position, _positionCommandExecutionContext,
                "modifyPositionOnChart_Close", VwapCalculationMode.Close);
            CloseDoubleTapCommand = _positionTradingCommandsFactory.CreateClosePositionDoubleTapCommand(position, _positionCommandExecutionContext,
                "modifyPositionOnChart_Close", VwapCalculationMode.Close);
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Unsubscribes before disposing, so a late selection change cannot recreate commands on a
        /// disposed panel. It then disposes every command, skipping the null per-position ones.
        /// </summary>
        public void Dispose()
        {
            ThreadAssert.IsMain();

            _threadSafeChartContext.SelectedPriceScrollableItemContext.ChangedInMainThread -= OnSelectedPriceScrollableItemChanged;
            _serverConnectionStatusProvider.IsReadyChanged -= OnServerConnectionIsReadyChanged;
            EditCommand.Dispose();
            DoubleCommand?.Dispose();
            ReverseCommand?.Dispose();
            ShareCommand.Dispose();
            CloseSingleTapCommand?.Dispose();
            CloseDoubleTapCommand?.Dispose();
        }

        #endregion
    }
}
