/*
 * View model for an aggregated position. It shows summary values: symbol name, entry price, side,
 * entry time, formatted size, net profit and its sign. It expands into child position view models
 * built from the aggregate's SourcePositions. Domain events keep it current: Updated rebuilds the
 * size and raises every property change, Recalculated and deposit-asset readiness refresh the
 * profit fields, and symbol-status invalidation re-evaluates whether closing is allowed. The
 * single-tap and double-tap commands both end in Close, which builds parameters and hands them to
 * the close service. Dispose undoes every subscription made in the constructor and disposes what
 * this object created.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Positions.Aggregation;
using Mobile.Domain.Trading.TradingQueue;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Converters;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated
{
    [Export(
        InstanceKind.PerDependency,
        exportedTypes: new[] {typeof(IAggregatedPositionViewModel), typeof(AggregatedPositionViewModel)})]
    public sealed class AggregatedPositionViewModel : ExpandableViewModelBase<IPositionViewModel>,
        IAggregatedPositionViewModel
    {
        private readonly ICloseAggregatedPositionsParametersFactory _closeAggregatedPositionsParametersFactory;
        private readonly IClosePositionsService _closePositionsService;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IDialogService _dialogService;
        private readonly IFormattedSizeValueSourceViewModelFactory _formattedSizeValueSourceViewModelFactory;
        private readonly IViewModelCollection<IPositionViewModel> _itemsViewModelsCollection;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICalculatedField<string> _netProfitField;
        private readonly ICalculatedField<ProfitSign> _netProfitSign;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IQuickTradeService _quickTradeService;
        private readonly IValueSourcePerDependency<ISymbolStatus> _symbolStatusValueSource;
        // Token for the confirmation dialog currently open, if any; it is replaced for each new
        // dialog and cancelled on Dispose.
        private IPrivateCancellationToken _dialogCancellationToken;

        public AggregatedPositionViewModel(
            [NotNull] IAggregatedPosition aggregatedPosition,
            [NotNull] IClosePositionsService closePositionsService,
            [NotNull] IFactory<IPosition, IPositionViewModel> positionsViewModelFactory,
            [NotNull] IViewModelCollectionFactory viewModelCollectionFactory,
            [NotNull] IDialogService dialogService,
            [NotNull] ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            [NotNull] IFormattedSizeValueSourceViewModelFactory formattedSizeValueSourceViewModelFactory,
            [NotNull] ICloseAggregatedPositionsParametersFactory closeAggregatedPositionsParametersFactory,
            [NotNull] IMobileRelayCommandFactory mobileRelayCommandFactory,
            [NotNull] IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            [NotNull] IMoneyFormatter moneyFormatter,
            [NotNull] IDepositAssetProvider depositAssetProvider,
            [NotNull] IQuickTradeService quickTradeService)
            : base(mobileRelayCommandFactory)
        {
            _closePositionsService = closePositionsService;
            _dialogService = dialogService;
            _formattedSizeValueSourceViewModelFactory = formattedSizeValueSourceViewModelFactory;
            _closeAggregatedPositionsParametersFactory = closeAggregatedPositionsParametersFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _moneyFormatter = moneyFormatter;
            _depositAssetProvider = depositAssetProvider;
            _quickTradeService = quickTradeService;

            AggregatedPosition = aggregatedPosition;
            // The status source is owned by this instance and disposed in Dispose; its
            // invalidation re-queries CanClose on both commands.
            _symbolStatusValueSource = symbolStatusValueSourceFactory.CreateValueSource(AggregatedPosition.Symbol);
            _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;

            SymbolName = aggregatedPosition.Symbol.Name;
            // NetProfit and NetProfitSign are read through calculated fields that are refreshed on
            // Recalculated and on deposit-asset readiness changes.
            _netProfitField = CalculatedFields.CreateCalculatedField<string>(this, nameof(NetProfit),
                CalculateNetProfit);
            _netProfitSign = CalculatedFields.CreateCalculatedField(this, nameof(NetProfitSign),
                () => AggregatedPosition.NetProfitSign);

            AggregatedPosition.Updated += AggregatedPositionUpdated;
            AggregatedPosition.Recalculated += AggregatedPositionRecalculated;

            // The match delegate pairs a view model with its model by reference, comparing model
            // with viewModel.Position.
            _itemsViewModelsCollection = viewModelCollectionFactory
                .Create(AggregatedPosition.SourcePositions, positionsViewModelFactory.Create,
                    (IPosition model, IPositionViewModel viewModel) => model == viewModel.Position);

            CloseSingleTapCommand = new AsyncMobileRelayCommand(CloseSingleTap, CanClose, true);
            CloseDoubleTapCommand = new MobileRelayCommand(CloseDoubleTap, CanClose, true);

            // FormattedSize is created here so it exists before any binding reads it, and it is
            // recreated on every Updated event.
            UpdateFormattedSize();
            _depositAssetProvider.IsReadyChanged += RefreshNetProfit;
        }

        public IAggregatedPosition AggregatedPosition { get; }
        public string SymbolName { get; }
        public decimal? Price => AggregatedPosition.EntryPrice;
        public string NetProfit => _netProfitField.Value;
        public TradeSide Side => AggregatedPosition.TradeSide;

        public ProfitSign NetProfitSign => _netProfitSign.Value;
        public DateTime? EntryTime => AggregatedPosition.OpenTime;
        public override IEnumerable<IPositionViewModel> Items => _itemsViewModelsCollection;
        public IAsyncMobileCommand CloseSingleTapCommand { get; }
        public IMobileCommand CloseDoubleTapCommand { get; }
        public IThreadSafeValueSourceViewModel<string> FormattedSize { get; private set; }

        private string CalculateNetProfit()
        {
            // An em dash is shown until both a profit value and the deposit asset exist, because
            // the precision comes from the deposit asset's Digits; with Digits 2, a profit of 12.5
            // is formatted to two decimals.
            if (!AggregatedPosition.NetProfit.HasValue || !_depositAssetProvider.IsReady)
                return "—";

            var profit = AggregatedPosition.NetProfit.Value;
            var depositAssetPrecision = _depositAssetProvider.DepositAsset.Info.Digits;

            return _moneyFormatter.FormatWithPrecision(profit, depositAssetPrecision);
        }

        private void RefreshNetProfit()
        {
            _netProfitField.Refresh();
            _netProfitSign.Refresh();
        }

        private void UpdateFormattedSize()
        {
            // The previous size view model is disposed before it is replaced, so only one stays
            // alive after repeated updates.
            FormattedSize?.Dispose();
            FormattedSize = _formattedSizeValueSourceViewModelFactory.Create(AggregatedPosition.Symbol, AggregatedPosition.Size);
        }

        private async Task CloseSingleTap()
        {
            if (!await ShouldExecuteSingleTap())
                return;
            
            Close();
        }

        private void CloseDoubleTap()
        {
            // A double tap closes only when quick trade is on in DoubleTap mode; in every other
            // case it is ignored and shows no dialog.
            if (_quickTradeService.IsQuickTradeEnabled &&
                _quickTradeService.Mode == QuickTradeMode.DoubleTap)
            {
                Close();
            }
        }

        // With quick trade off, the user must confirm. SingleTap closes at once, and
        // SingleTapWithConfirmation asks first. Any other mode, such as DoubleTap, returns false,
        // so a single tap does nothing.
        private async Task<bool> ShouldExecuteSingleTap()
        {
            if (!_quickTradeService.IsQuickTradeEnabled)
                return await ShowConfirmation();
            
            return _quickTradeService.Mode switch
            {
                QuickTradeMode.SingleTap => true,
                QuickTradeMode.SingleTapWithConfirmation => await ShowConfirmation(),
                _ => false
            };
        }

        private async Task<bool> ShowConfirmation()
        {
            // Any earlier dialog's token is cancelled first, so only the newest confirmation can
            // lead to a close.
            RecreateDialogCancellationToken();

            try
            {
                // Only a result that SucceededWith true counts as consent; Cancel or any other
                // outcome yields false.
                return (await _dialogService.ShowModalConfirmationAsync(
                        MobileStrings.Positions_CloseAllConfirmationTitle,
                        string.Format(MobileStrings.Positions_CloseAllSymbolNameTradeSideConfirmationText,
                            SymbolName,
                            TradeSideToStringConverter.Convert(Side)),
                        MobileStrings.Yes, MobileStrings.Cancel,
                        _dialogCancellationToken?.PublicToken)).SucceededWith(true);
            }
            catch (OperationCanceledException)
            {
                // A dialog cancelled by a newer dialog or by Dispose is treated as a refusal
                // rather than an error.
                return false;
            }
        }

        private void RecreateDialogCancellationToken()
        {
            _dialogCancellationToken?.Cancel();
            _dialogCancellationToken = _privateCancellationTokenFactory.Create();
        }

        private void Close()
        {
            // Every generated parameter carries "tradeWatch" as its method name.
            var parameters =
                _closeAggregatedPositionsParametersFactory.Create(AggregatedPosition, "tradeWatch");

            _closePositionsService.ClosePositions(parameters);
        }

        // The current symbol status is read on each evaluation; the commands learn of changes only
        // through the Invalidated handler.
        private bool CanClose() => _symbolStatusValueSource.Value.IsMarketOrderCloseAllowed;

        private void OnSymbolStatusValueSourceInvalidated()
        {
            CloseSingleTapCommand.RaiseCanExecuteChanged();
            CloseDoubleTapCommand.RaiseCanExecuteChanged();
        }

        private void AggregatedPositionRecalculated()
        {
            _netProfitField.Refresh();
            _netProfitSign.Refresh();
        }

        private void AggregatedPositionUpdated()
        {
            UpdateFormattedSize();
            // Raising all properties covers price, side, entry time and the new FormattedSize at
            // once.
            RaiseAllPropertiesChanged();
        }

        public override void Dispose()
        {
            // Handlers are detached before the status source is disposed, so no callback reaches a
            // half-disposed object.
            AggregatedPosition.Updated -= AggregatedPositionUpdated;
            AggregatedPosition.Recalculated -= AggregatedPositionRecalculated;
            _depositAssetProvider.IsReadyChanged -= RefreshNetProfit;
            _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
            _symbolStatusValueSource.Dispose();
            _dialogCancellationToken?.Cancel();
            _itemsViewModelsCollection.Dispose();
            CloseSingleTapCommand.Dispose();
            CloseDoubleTapCommand.Dispose();
            FormattedSize?.Dispose();
            base.Dispose();
        }
    }
}
