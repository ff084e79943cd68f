/*
 * Backs a screen that closes every open position matching a user-chosen filter. It builds two
 * views over the position repository. One uses the base filter it is given, and the other uses a
 * positions filter made from that base filter, whose four toggles (buy, sell, profitable, losing)
 * are written through thread-safe fields. Both collections report changes to this view model,
 * which then refreshes the "filtered/all" command text and the command's enabled state. Closing
 * asks for confirmation, sends one close parameter per filtered position to the close service,
 * closes the screen once that succeeds, and resets the toggles to defaults derived from the
 * current positions.
 */
using Mobile.Domain.Trade;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.TradingQueue;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    /// <summary>
    /// Registered with the container as the implementation of ICloseFilteredPositionsViewModel.
    /// </summary>
    [Export(InstanceKind.Constructor, typeof(ICloseFilteredPositionsViewModel))]
    public class CloseFilteredPositionsViewModel : ViewModel, ICloseFilteredPositionsViewModel, Mobile.Domain.Repositories.Collections.IRepositoryItemsChangedEventListener
    {
        private readonly IQuickTradeCheckToleranceSettingsService _checkToleranceSettingsService;
        private readonly ICalculatedField<string> _closePositionsCommandTextField;

        private readonly IClosePositionsService _closePositionsService;
        private readonly IDialogService _dialogService;

        private readonly IMobileThreadSafeField<bool> _isBuyTradeSideSelectedField;
        private readonly IMobileThreadSafeField<bool> _isNetPnLLosingSelectedField;
        private readonly IMobileThreadSafeField<bool> _isNetPnLProfitableSelectedField;
        private readonly IMobileThreadSafeField<bool> _isSellTradeSideSelectedField;
        private readonly INavigationService _navigationService;

        /// <summary>
        /// Holds every position passing the base filter and supplies the denominator of the command
        /// text and the default toggle values.
        /// </summary>
        protected readonly IFilteredRepositoryItemsCollection<IPosition> AllPositions;
        /// <summary>
        /// Holds the positions the toggles currently select, which are the ones that get closed and
        /// the numerator of the command text.
        /// </summary>
        protected readonly IFilteredRepositoryItemsCollection<IPosition> FilteredPositions;
        protected readonly IPositionsFilter PositionsFilter;

        public CloseFilteredPositionsViewModel(IRepositoryItemsFilter<IPosition> allPositionsFilter,
            IFactory<IRepositoryItemsFilter<IPosition>, IPositionsFilter> positionsFilterFactory,
            IPositionRepository positionRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IClosePositionsService closePositionsService,
            IQuickTradeCheckToleranceSettingsService checkToleranceSettingsService,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IDialogService dialogService,
            INavigationService navigationService)
        {
            // The toggle-aware filter is built by the factory from the same base filter, so both
            // collections start from one rule set.
            PositionsFilter = positionsFilterFactory.Create(allPositionsFilter);
            _closePositionsService = closePositionsService;
            _checkToleranceSettingsService = checkToleranceSettingsService;
            _dialogService = dialogService;
            _navigationService = navigationService;

            AllPositions = filteredRepositoryItemsCollectionFactory.Create(positionRepository.Positions, allPositionsFilter);
            FilteredPositions = filteredRepositoryItemsCollectionFactory.Create(positionRepository.Positions, PositionsFilter);

            // Each field's callback copies the new value into PositionsFilter, so a toggle changed
            // in the UI goes straight into the filter behind FilteredPositions.
            _isBuyTradeSideSelectedField =
                MobileThreadSafeFields.CreateMutable<bool>(this, value => PositionsFilter.IsBuyTradeSideSelected = value);
            _isSellTradeSideSelectedField =
                MobileThreadSafeFields.CreateMutable<bool>(this, value => PositionsFilter.IsSellTradeSideSelected = value);
            _isNetPnLProfitableSelectedField =
                MobileThreadSafeFields.CreateMutable<bool>(this, value => PositionsFilter.IsNetPnLProfitableSelected = value);
            _isNetPnLLosingSelectedField =
                MobileThreadSafeFields.CreateMutable<bool>(this, value => PositionsFilter.IsNetPnLLosingSelected = value);

            // Seeded with text computed now and recomputed only when Refresh is called from
            // UpdateClosePositionsCommandState.
            _closePositionsCommandTextField =
                CalculatedFields.CreateCalculatedField(this, nameof(ClosePositionsCommandText), GetClosePositionsCommandText,
                    GetClosePositionsCommandText());

            // The command is enabled only while FilteredPositions has at least one item, and this
            // is re-checked when RaiseCanExecuteChanged is raised.
            ClosePositionsCommand = mobileRelayCommandFactory.Create(ClosePositions, () => FilteredPositions.Any(), true);

            // Both collections are listened to, because a change in either one alters the
            // "filtered/all" count.
            AllPositions.ChangedEvent.AddListener(this, true);
            FilteredPositions.ChangedEvent.AddListener(this, true);

            // Runs last because the defaults read AllPositions and the setters write into
            // PositionsFilter, which must both exist by then.
            SetDefaultFilterValues();
        }

        /// <summary>
        /// A toggle defaults to on only if at least one position falls in its group, so with no
        /// positions all four start off; if every position is a buy, buy is on and sell is off.
        /// </summary>
        private bool DefaultIsBuyTradeSideSelected => AllPositions.Any(position => position.TradeSide == TradeSide.Buy);
        private bool DefaultIsSellTradeSideSelected => AllPositions.Any(position => position.TradeSide == TradeSide.Sell);

        /// <summary>
        /// Profitable and losing split on NetProfitSign: NegativeOrZero counts as losing and any
        /// other sign as profitable, so a position at exactly zero lands in the losing group.
        /// </summary>
        private bool DefaultIsNetPnLProfitableSelected =>
            AllPositions.Any(position => position.NetProfitSign != ProfitSign.NegativeOrZero);

        private bool DefaultIsNetPnLLosingSelected =>
            AllPositions.Any(position => position.NetProfitSign == ProfitSign.NegativeOrZero);

        public bool IsBuyTradeSideSelected
        {
            get => _isBuyTradeSideSelectedField.Get();
            set => _isBuyTradeSideSelectedField.Set(value);
        }

        public bool IsSellTradeSideSelected
        {
            get => _isSellTradeSideSelectedField.Get();
            set => _isSellTradeSideSelectedField.Set(value);
        }

        public bool IsNetPnLProfitableSelected
        {
            get => _isNetPnLProfitableSelectedField.Get();
            set => _isNetPnLProfitableSelectedField.Set(value);
        }

        public bool IsNetPnLLosingSelected
        {
            get => _isNetPnLLosingSelectedField.Get();
            set => _isNetPnLLosingSelectedField.Set(value);
        }

        public IMobileCommand ClosePositionsCommand { get; }
        public string ClosePositionsCommandText => _closePositionsCommandTextField.Value;
        public string AnalyticScreenId => "ClosePositions";
        public string Title => MobileStrings.ClosePositions;

        /// <summary>
        /// Called when either collection changes; the subclass hook runs before the text and
        /// enabled state are refreshed.
        /// </summary>
        public void OnCollectionChanged()
        {
            OnFilteredPositionsChanged();
            UpdateClosePositionsCommandState();
        }

        protected virtual void OnFilteredPositionsChanged()
        {
        }

        private void UpdateClosePositionsCommandState()
        {
            _closePositionsCommandTextField.Refresh();
            ClosePositionsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Both counts enumerate their collections on every call; with 3 of 5 positions selected,
        /// "3/5" is inserted into the localized format.
        /// </summary>
        private string GetClosePositionsCommandText()
        {
            int filteredPositionsCount = FilteredPositions.Count();
            int allPositionsCount = AllPositions.Count();
            return string.Format(
                MobileStrings.CloseFilteredPositionsViewModel_ClosePositions_0,
                $"{filteredPositionsCount}/{allPositionsCount}"
            );
        }

        /// <summary>
        /// Restores the toggles from the current AllPositions and then lets subclasses reset their
        /// own state.
        /// </summary>
        private void SetDefaultFilterValues()
        {
            IsBuyTradeSideSelected = DefaultIsBuyTradeSideSelected;
            IsSellTradeSideSelected = DefaultIsSellTradeSideSelected;
            IsNetPnLProfitableSelected = DefaultIsNetPnLProfitableSelected;
            IsNetPnLLosingSelected = DefaultIsNetPnLLosingSelected;
            OnReset();
        }

        protected virtual void OnReset()
        {
        }

        /// <summary>
        /// Proceeds only if the dialog succeeds with true; Cancel or any other outcome returns with
        /// nothing closed and the filters untouched.
        /// </summary>
        private async void ClosePositions()
        {
            DialogResult<bool> confirmationResult = await _dialogService.ShowConfirmationAsync(
                MobileStrings.Positions_CloseAllConfirmationTitle,
                MobileStrings.Positions_CloseAllConfirmationText,
                MobileStrings.Yes,
                MobileStrings.Cancel,
                PublicCancellationToken.None
            );

            if (!confirmationResult.SucceededWith(true))
                return;

            // Snapshots the filtered positions into an array of market-order close requests, each
            // carrying its own estimated close price as the desired VWAP and the tolerance setting
            // as it stands now.
            ClosePositionParameter[] positionParameters = FilteredPositions
                .Select(position =>
                    new ClosePositionParameter(position, "tradeWatch_Close", VwapCalculationMode.MarketOrder)
                    {
                        DesiredVwap = position.EstimatedClosePrice,
                        CheckTolerance = _checkToleranceSettingsService.CheckTolerance
                    })
                .ToArray();

            // Not awaited: the screen closes only when the promise succeeds, while the filter
            // reset on the next line runs straight away without waiting for the result.
            _closePositionsService.ClosePositionsAsync(positionParameters).OnSuccess(CloseScreen);
            SetDefaultFilterValues();
        }

        /// <summary>
        /// The promise result is ignored; reaching this point already means success.
        /// </summary>
        private void CloseScreen(PromiseResult result)
        {
            _navigationService.TryDisposeAndClose(this);
        }

        /// <summary>
        /// Listeners are removed before the collections are disposed, then the toggle fields and
        /// the command; subclasses that override this must call it to release these.
        /// </summary>
        public virtual void Dispose()
        {
            AllPositions.ChangedEvent.RemoveListener(this);
            FilteredPositions.ChangedEvent.RemoveListener(this);
            AllPositions.Dispose();
            FilteredPositions.Dispose();
            _isBuyTradeSideSelectedField.Dispose();
            _isSellTradeSideSelectedField.Dispose();
            _isNetPnLLosingSelectedField.Dispose();
            _isNetPnLProfitableSelectedField.Dispose();
            ClosePositionsCommand.Dispose();
        }
    }
}
