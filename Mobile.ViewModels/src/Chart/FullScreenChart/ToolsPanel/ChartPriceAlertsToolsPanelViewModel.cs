/*
 * Drives the chart tools panel for a selected price alert, offering edit, remove and duplicate
 * actions. Edit does not navigate: it toggles the chart context's selected sheet between
 * EditPriceAlert and null, and IsEditButtonSelected is refreshed whenever that sheet changes. If
 * the selection moves off a price alert while the edit sheet is open, the sheet is closed.
 * Duplicate copies the selected alert at a price shifted by a fixed on-screen distance, rounds it
 * to the symbol's digits and adds it. It then tries to select the new alert, waiting once for a
 * repository update if the alert is not there yet. A private cancellation token covers the
 * duplicate flow and is cancelled in Dispose.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    [Export(typeof (IChartPriceAlertsToolsPanelViewModel), InstanceKind.Transient)]
    public sealed class ChartPriceAlertsToolsPanelViewModel : ViewModel, IChartPriceAlertsToolsPanelViewModel
    {
        private readonly ICIdPriceAlertsRepository _cIdPriceAlertsRepository;
        /// <summary>
        /// Backs IsEditButtonSelected, which is true exactly when the selected sheet is
        /// EditPriceAlert. OnSelectedSheetChanged refreshes it.
        /// </summary>
        private readonly ICalculatedField<bool> _isEditButtonSelectedField;
        private readonly IPriceAlertService _priceAlertService;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ISymbolRepository _symbolRepository;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        /// <summary>
        /// Set while a duplicate is in progress, so repeated taps are ignored until the symbol
        /// lookup, the add call and the selection step have finished.
        /// </summary>
        private bool _isDuplicateInProgress;

        public ChartPriceAlertsToolsPanelViewModel(ISymbolRepository symbolRepository, IPriceAlertService priceAlertService,
            IThreadSafeChartContext threadSafeChartContext, ICIdPriceAlertsRepository cIdPriceAlertsRepository,
            IMobileRelayCommandFactory mobileRelayCommandFactory, IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _symbolRepository = symbolRepository;
            _priceAlertService = priceAlertService;
            _threadSafeChartContext = threadSafeChartContext;
            _cIdPriceAlertsRepository = cIdPriceAlertsRepository;
            // Each panel creates its own token, so Dispose cancels this panel's pending duplicate
            // work.
            _privateCancellationToken = privateCancellationTokenFactory.Create();

            EditCommand = mobileRelayCommandFactory.Create(EditPriceAlert);
            RemoveCommand = asyncMobileRelayCommandFactory.Create(RemovePriceAlert);
            DuplicateCommand = asyncMobileRelayCommandFactory.Create(DuplicatePriceAlert);

            _threadSafeChartContext.SelectedPriceScrollableItemContext.ChangedInMainThread += OnSelectedPriceScrollableItemChanged;
            _threadSafeChartContext.SelectedSheetContext.ChangedInMainThread += OnSelectedSheetChanged;

            _isEditButtonSelectedField = CalculatedFields.CreateCalculatedField(this, nameof(IsEditButtonSelected), CalculateIsEditButtonSelected);
        }

        #region Public properties

        public bool IsEditButtonSelected => _isEditButtonSelectedField.Value;

        public IAsyncMobileCommand DuplicateCommand { get; }

        public IMobileCommand EditCommand { get; }

        public IAsyncMobileCommand RemoveCommand { get; }

        #endregion

        #region Private methods

        private bool CalculateIsEditButtonSelected()
        {
            return _threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.EditPriceAlert;
        }

        /// <summary>
        /// Closes the edit sheet when the new selection is not a price alert, including a null
        /// selection. Switching to a different price alert leaves the sheet open.
        /// </summary>
        private void OnSelectedPriceScrollableItemChanged()
        {
            if (!(_threadSafeChartContext.SelectedPriceScrollableItemContext.MainThreadValue is IPriceAlert) &&
                _threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.EditPriceAlert)
            {
                _threadSafeChartContext.SelectedSheetContext.SetValue(null);
            }
        }

        private void OnSelectedSheetChanged()
        {
            _isEditButtonSelectedField.Refresh();
        }

        /// <summary>
        /// Toggles the sheet: any other sheet or no sheet becomes EditPriceAlert, and an open edit
        /// sheet becomes null. The cast to ChartSheetKind? gives both branches of the conditional
        /// the same nullable type.
        /// </summary>
        private void EditPriceAlert()
        {
            _threadSafeChartContext.SelectedSheetContext.SetValue(_threadSafeChartContext.SelectedSheetContext.MainThreadValue ==
                                                                  ChartSheetKind.EditPriceAlert
                                                                      ? (ChartSheetKind?) null
                                                                      : ChartSheetKind.EditPriceAlert);
        }

        /// <summary>
        /// Does nothing unless a price alert is selected. The removal uses
        /// PublicCancellationToken.None, so cancelling the private token in Dispose does not reach
        /// it.
        /// </summary>
        private async Task RemovePriceAlert()
        {
            IDomainObjectWithId mainThreadValue = _threadSafeChartContext.SelectedPriceScrollableItemContext.MainThreadValue;

            if (!(mainThreadValue is IPriceAlert selectedPriceAlert))
            {
                return;
            }

            await _priceAlertService.RemovePriceAlertAsync(selectedPriceAlert, PublicCancellationToken.None);
        }

        private async Task DuplicatePriceAlert()
        {
            if (_isDuplicateInProgress)
            {
                return;
            }

            _isDuplicateInProgress = true;

            // Each early return clears the flag itself. The finally block also clears it if any
            // awaited call throws.
            try
            {
                IDomainObjectWithId mainThreadValue = _threadSafeChartContext.SelectedPriceScrollableItemContext.MainThreadValue;

                if (!(mainThreadValue is IPriceAlert selectedPriceAlert))
                {
                    _isDuplicateInProgress = false;
                    return;
                }

                decimal newPriceAlertPrice = CalculateNewPriceAlertPrice(selectedPriceAlert);

                ISymbol symbol = await TryToGetSymbolAsync(selectedPriceAlert.SymbolName, _privateCancellationToken.PublicToken)
                    .HandleCancellationForNullable();

                // If no symbol is returned, no alert is added and the flow ends.
                if (symbol == null)
                {
                    _isDuplicateInProgress = false;
                    return;
                }

                // Rounds to the symbol's digit count. For example, 1.234567 with 5 digits becomes
                // 1.23457; decimal.Round sends exact midpoints to the even digit.
                decimal roundNewPrice = decimal.Round(newPriceAlertPrice, symbol.DigitsInfo.Digits);
                // The copy keeps the original's symbol, quote type, condition type and ShowAlert
                // flag, and uses the rounded price.
                long? alertId = await _priceAlertService.AddPriceAlertAsync(selectedPriceAlert.SymbolName, selectedPriceAlert.QuoteType,
                    selectedPriceAlert.ConditionType, roundNewPrice, string.Empty, selectedPriceAlert.ShowAlert, _privateCancellationToken.PublicToken)
                    .HandleCancellationForValueTypeResult();

                // Without a new id there is nothing to select, so the flow stops here.
                if (!alertId.HasValue)
                {
                    _isDuplicateInProgress = false;
                    return;
                }

                await TryToSelectNewPriceAlert(alertId.Value);
                _isDuplicateInProgress = false;
            }
            finally
            {
                _isDuplicateInProgress = false;
            }
        }

        /// <summary>
        /// Shifts the price in the alert's trigger direction: up for GreaterThanOrEqualTo and down
        /// for every other condition type. For example, price 1.2000 with a delta of 0.0010 gives
        /// 1.2010 for GreaterThanOrEqualTo and 1.1990 otherwise.
        /// </summary>
        private decimal CalculateNewPriceAlertPrice(IPriceAlert selectedPriceAlert)
        {
            decimal deltaPriceAlert = GetDeltaPriceForDuplicatePriceAlert();

            int signDeltaPriceAlert = selectedPriceAlert.ConditionType == ConditionType.GreaterThanOrEqualTo ? 1 : -1;

            return (selectedPriceAlert.Price + signDeltaPriceAlert * deltaPriceAlert);
        }

        /// <summary>
        /// Converts a 20-unit device-independent gap to pixels and multiplies the pixel count by
        /// the main panel's pixel-price value. For example, 40 pixels at 0.00005 gives a delta of
        /// 0.002.
        /// </summary>
        private decimal GetDeltaPriceForDuplicatePriceAlert()
        {
            double priceAlertBreadthInDeviceIndependent = 20.0;
            double deviceIndependentAlertBreadthInPixels = priceAlertBreadthInDeviceIndependent.ToPixels();

            return (_threadSafeChartContext.MainPanelPixelPriceContext.MainThreadValue * deviceIndependentAlertBreadthInPixels).ToDecimal();
        }

        /// <summary>
        /// Awaits the repository's readiness before the name lookup, then returns the lookup's
        /// SymbolModel, which the caller treats as missing when it is null.
        /// </summary>
        private async Task<ISymbol> TryToGetSymbolAsync(string symbolName, IPublicCancellationToken cancellationToken)
        {
            await _symbolRepository.ReadyAsync(cancellationToken);
            return (await _symbolRepository.GetSymbolModelByName(symbolName, cancellationToken)).SymbolModel;
        }

        /// <summary>
        /// Checks whether the repository already holds the new id. If not, it awaits UpdatedAsync
        /// once and checks again, silently giving up if the alert is still absent.
        /// </summary>
        private async Task TryToSelectNewPriceAlert(long priceAlertId)
        {
            IPriceAlert priceAlert = TryToGetPriceAlertById(priceAlertId);

            if (priceAlert != null)
            {
                _threadSafeChartContext.SelectedPriceScrollableItemContext.SetValue(priceAlert);
                return;
            }

            await _cIdPriceAlertsRepository.UpdatedAsync(_privateCancellationToken.PublicToken).HandleCancellation();
            // Stops if Dispose cancelled the token during the wait, so a disposed panel does not
            // change the chart selection.
            if (_privateCancellationToken.IsCanceled)
            {
                return;
            }
            priceAlert = TryToGetPriceAlertById(priceAlertId);

            if (priceAlert == null)
            {
                return;
            }

            _threadSafeChartContext.SelectedPriceScrollableItemContext.SetValue(priceAlert);
        }

        /// <summary>
        /// Searches the repository's current notifications for the id and returns null when no
        /// alert matches.
        /// </summary>
        private IPriceAlert TryToGetPriceAlertById(long id)
        {
            return _cIdPriceAlertsRepository.Notifications.FirstOrDefault(alert => alert.Id == id);
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Unsubscribes both handlers and cancels the private token, so a pending
        /// TryToSelectNewPriceAlert stops at its cancellation check. It then disposes the three
        /// commands.
        /// </summary>
        public void Dispose()
        {
            _threadSafeChartContext.SelectedPriceScrollableItemContext.ChangedInMainThread -= OnSelectedPriceScrollableItemChanged;
            _threadSafeChartContext.SelectedSheetContext.ChangedInMainThread -= OnSelectedSheetChanged;
            _privateCancellationToken.TryCancel();
            RemoveCommand.Dispose();
            DuplicateCommand.Dispose();
            EditCommand.Dispose();
        }

        #endregion
    }
}
