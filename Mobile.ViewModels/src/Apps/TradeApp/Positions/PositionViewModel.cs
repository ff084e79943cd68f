/*
 * Presents one open position for display and keeps each shown value current through events. Side,
 * entry price, net-profit text, profit sign and selection state are calculated fields; each is
 * refreshed when its source raises an event. Position.Updated refreshes side and price, rebuilds
 * the size source and raises a change for every property. ProfitChanged and the deposit asset's
 * IsReadyChanged refresh the profit text and sign. The tablet chart context's SelectedItemChanged
 * refreshes IsSelected. Dispose is guarded to run once; it removes every subscription and disposes
 * the commands and value sources this instance created.
 */
using System;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Equality;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Commands.Positions;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    /// <summary>
    /// Exported as InstanceKind.Transient under both the interface and the concrete type.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IPositionViewModel), typeof(PositionViewModel))]
    public sealed class PositionViewModel : ViewModel, IPositionViewModel
    {
        private readonly IDepositAssetProvider _depositAssetProvider;

        private readonly IFormattedSizeValueSourceViewModelFactory _formattedSizeValueSourceViewModelFactory;
        private readonly ICalculatedField<bool> _isSelectedField;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly INavigationService _navigationService;

        private readonly ICalculatedField<string> _netProfitField;
        private readonly ICalculatedField<ProfitSign> _netProfitSign;

        private readonly ICalculatedField<decimal> _price;
        private readonly ICalculatedField<TradeSide> _side;
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        /// <summary>
        /// Set on the first Dispose, so later calls return at once and nothing is unsubscribed or
        /// disposed twice.
        /// </summary>
        private bool _isDisposed;

        public PositionViewModel(INavigationCommandFactory navigationCommandFactory,
            IPosition position,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
            IFormattedSizeValueSourceViewModelFactory formattedSizeValueSourceViewModelFactory,
            INavigationService navigationService,
            IPositionTradingCommandsFactory positionTradingCommandsFactory,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
            IMoneyFormatter moneyFormatter,
            IDepositAssetProvider depositAssetProvider,
            IMobileRelayCommandFactory relayCommandFactory)
        {
            Position = position;
            // These handlers are removed in Dispose; while attached, the position's events hold a
            // reference to this view model.
            Position.Updated += PositionUpdated;
            Position.ProfitChanged += RefreshNetProfit;
            _formattedSizeValueSourceViewModelFactory = formattedSizeValueSourceViewModelFactory;
            _navigationService = navigationService;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _moneyFormatter = moneyFormatter;
            _depositAssetProvider = depositAssetProvider;

            var positionSymbolChart = symbolStatusValueSourceFactory.CreateValueSource(Position.Symbol);
            SymbolStatus = positionSymbolChart.ToThreadSafeViewModel();
            EntryTime = userOffsetTimeValueSourceFactory.CreateViewModel(Position.OpenTime);
            // Read once here and never refreshed, unlike side and price, which follow
            // Position.Updated.
            SymbolName = ((ISymbolNameInfo) Position).SymbolName;
            // Called before the calculated fields exist, so FormattedSize is already set when the
            // first property is read.
            RecreateSizeViewModel();

            _side = CalculatedFields.CreateCalculatedField(this, nameof(Side),
                () => ((ITradeSideInfo) Position).TradeSide);

            _netProfitField = CalculatedFields.CreateCalculatedField(this, nameof(NetProfit), CalculateNetProfit);

            _netProfitSign = CalculatedFields.CreateCalculatedField(this, nameof(NetProfitSign),
                () => Position.NetProfitSign);

            _price = CalculatedFields.CreateCalculatedField(this, nameof(Price), () => ((IPositionForCalculation) Position).EntryPrice);

            // Both close commands get this same context object.
            var executionContext = new PositionCommandExecutionContext();

            CloseSingleTapCommand = positionTradingCommandsFactory.CreateClosePositionSingleTapCommand(Position,
                executionContext, "tradeWatch_Close");

            CloseDoubleTapCommand = positionTradingCommandsFactory.CreateClosePositionDoubleTapCommand(Position,
                executionContext, "tradeWatch_Close");

            ShowPositionDetailsCommand = navigationCommandFactory.Create(ShowPositionDetails);

            SelectCommand = relayCommandFactory.Create(SelectTradeOnTabletChart);

            _isSelectedField = CalculatedFields.CreateCalculatedField(this, nameof(IsSelected), CalculateIsSelected);
            // Subscribed only after _isSelectedField is assigned, so the handler can't run against
            // a null field.
            _tabletFullScreenChartContext.SelectedItemChanged += OnSelectedItemEntityChanged;
            // Readiness matters because the profit text takes its digit count from the deposit
            // asset, which can only be read once it is ready.
            _depositAssetProvider.IsReadyChanged += RefreshNetProfit;
        }

        public IThreadSafeValueSourceViewModel<string> FormattedSize { get; private set; }

        public ProfitSign NetProfitSign => _netProfitSign.Value;

        public TradeSide Side => _side.Value;

        public string NetProfit => _netProfitField.Value;

        public string SymbolName { get; }

        public IThreadSafeValueSourceViewModel<DateTime?> EntryTime { get; }

        public IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }

        public decimal Price => _price.Value;

        public IPosition Position { get; }
        public IAsyncMobileCommand CloseSingleTapCommand { get; }
        public IAsyncMobileCommand CloseDoubleTapCommand { get; }
        public IMobileCommand ShowPositionDetailsCommand { get; }
        public IMobileCommand SelectCommand { get; }

        public bool IsSelected => _isSelectedField.Value;

        private string CalculateNetProfit()
        {
            // Shows "—" while the net profit is unknown or the deposit asset isn't ready.
            // Otherwise the deposit asset's Digits sets the precision: a net profit of 12.3456
            // with Digits 2 goes to FormatWithPrecision with precision 2.
            if (!Position.Profits.NetProfit.HasValue || !_depositAssetProvider.IsReady)
                return "—";

            return _moneyFormatter.FormatWithPrecision(Position.Profits.NetProfit.Value,
                _depositAssetProvider.DepositAsset.Info.Digits);
        }

        private void OnSelectedItemEntityChanged()
        {
            _isSelectedField.Refresh();
        }

        private void SelectTradeOnTabletChart()
        {
            _tabletFullScreenChartContext.SelectItem(Position.Symbol, Position);
        }

        private bool CalculateIsSelected()
        {
            // Both operands are IPosition, so == compares references: only this exact position
            // object counts as selected.
            return _tabletFullScreenChartContext.SelectedItem == Position;
        }

        private void ShowPositionDetails()
        {
            // Selects the position on the tablet chart first, then opens the modify screen.
            SelectTradeOnTabletChart();

            // Only the id and the symbol name are handed to the pushed screen.
            var modifyPositionTabbedViewModelParameters = new ModifyPositionTabbedViewModelParameters
            {
                PositionId = Position.Id,
                SymbolName = SymbolName
            };

            _navigationService.Push(typeof(ModifyPositionTabbedViewModel), modifyPositionTabbedViewModelParameters);
        }

        private void RefreshNetProfit()
        {
            // Sign and text are refreshed together, because a profit change can flip the sign as
            // well as the amount.
            _netProfitField.Refresh();
            _netProfitSign.Refresh();
        }

        private void PositionUpdated(IPosition position)
        {
            _side.Refresh();
            _price.Refresh();
            // The factory receives the size value itself, so a changed size needs a new source,
            // not a refresh.
            RecreateSizeViewModel();

            // Also covers FormattedSize, which is a plain property with no calculated field to
            // raise its own change.
            RaiseAllPropertiesChanged();
        }

        private void RecreateSizeViewModel()
        {
            // Disposes the old source before replacing it. It is null on the first call from the
            // constructor.
            FormattedSize?.Dispose();
            FormattedSize = _formattedSizeValueSourceViewModelFactory.Create(Position.Symbol, Position.Size);
        }

        public void Dispose()
        {
            if (_isDisposed)
                return;
            _isDisposed = true;

            Position.Updated -= PositionUpdated;
            Position.ProfitChanged -= RefreshNetProfit;
            _tabletFullScreenChartContext.SelectedItemChanged -= OnSelectedItemEntityChanged;
            _depositAssetProvider.IsReadyChanged -= RefreshNetProfit;
            // Handlers are removed above, before the owned commands and sources are disposed.
            ShowPositionDetailsCommand.Dispose();
            CloseSingleTapCommand.Dispose();
            CloseDoubleTapCommand.Dispose();
            SelectCommand.Dispose();
            FormattedSize?.Dispose();
            SymbolStatus.Dispose();
            EntryTime.Dispose();
        }
    }
}
