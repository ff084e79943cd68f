/*
 * Wrapper for the level at the target price. It adds a pips-distance caption and a command that
 * opens the target's action sheet. The pips text comes from a value source built from the target
 * price, the direction and the chart symbol. A calculated field reads that source and is refreshed
 * whenever the source raises Invalidated. Dispose detaches that handler, then disposes the source
 * and the command, and finally calls the base.
 */
using Core.Binding.Core;
using Core.Tools.Extensions;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Levels;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
    public sealed class TradingCentralTargetLevelWrapperViewModel : TradingCentralLevelWrapperViewModel, ITargetLevelWrapperViewModel
    {
        private readonly IValueSourcePerDependency<string> _formattedPipsValueSource;
        private readonly IPanelContext _panelContext;
        private readonly ICalculatedField<string> _pipsField;
        private readonly ISelectedTargetService<ITradingCentralTarget> _selectedTargetService;
        private readonly ITradingCentralTarget _tradingCentralTarget;

        public TradingCentralTargetLevelWrapperViewModel(ITradingCentralTarget tradingCentralTarget,
                                                         IPanelContext panelContext,
                                                         ITradingCentralLevelViewModel tradingCentralLevelViewModel,
                                                         ISelectedTargetService<ITradingCentralTarget> selectedTargetService,
                                                         IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                         ITargetFormattedPipsDistanceValueSourceFactory formattedPipsDistanceValueSourceFactory)
                : base(panelContext, tradingCentralLevelViewModel)
        {
            _tradingCentralTarget = tradingCentralTarget;
            _panelContext = panelContext;
            _selectedTargetService = selectedTargetService;

            var chartSymbolWrapper = panelContext.ChartContext.SymbolWrapper;
            // NotNull requires both TargetPrice and IsRising. The collection factory emits no
            // levels when either is missing, so the presence of a target level implies both exist.
            _formattedPipsValueSource = formattedPipsDistanceValueSourceFactory.Create(tradingCentralTarget.TargetPrice.NotNull(), _tradingCentralTarget.IsRising.NotNull(), chartSymbolWrapper);
            _pipsField = CalculatedFields.CreateCalculatedField(this, nameof(PipsWithTitle), () => _formattedPipsValueSource.Value);

            ShowActionSheetCommand = mobileRelayCommandFactory.Create(ShowActionSheet);
            _formattedPipsValueSource.Invalidated += OnPipsValueSourceInvalidated;
        }

        public IMobileCommand ShowActionSheetCommand { get; }

        public string PipsWithTitle => _pipsField.Value;

        private void OnPipsValueSourceInvalidated() => _pipsField.Refresh();

        /// <summary>
        /// The target is selected first, so the selection service already holds it when the sheet
        /// kind is set.
        /// </summary>
        private void ShowActionSheet()
        {
            _selectedTargetService.Select(_tradingCentralTarget);
            _panelContext.ChartContext.ThreadSafeChartContext.SelectedSheetContext.SetValue(ChartSheetKind.TradingCentralTargetActionSheet);
        }

        public override void Dispose()
        {
            // The handler is removed before the source is disposed, so no refresh reaches this
            // wrapper during or after disposal.
            _formattedPipsValueSource.Invalidated -= OnPipsValueSourceInvalidated;
            _formattedPipsValueSource.Dispose();
            ShowActionSheetCommand.Dispose();
            base.Dispose();
        }
    }
}
