/*
 * Shows the chart's symbol name as a clickable title and opens the symbol-selector sheet when
 * clicked. Title is computed from the chart context on every read, so a bound view refreshes it
 * only when the frame-period context raises its UI-thread update. Dispose must run to detach that
 * handler and release the command.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Panels
{
    public class ChartSymbolSelectorViewModel : ViewModel, IChartSymbolSelectorViewModel
    {
        /// <summary>
        /// Names longer than this are cut in Title. For example, a 15-character name shows its
        /// first 12 characters plus "...", which is 15 characters in all.
        /// </summary>
        public const int MaxSymbolLength = 12;
        
        
        private readonly IChartContext _chartContext;

        public ChartSymbolSelectorViewModel(IChartContext chartContext, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _chartContext = chartContext;
            ClickCommand = mobileRelayCommandFactory.Create(ExecuteClick);
            // The handler is removed in Dispose. Without that, the chart context keeps this
            // instance alive and keeps raising Title changes on it.
            _chartContext.ChartFramePeriodContext.UpdatedInUIThread += RaiseTitleChanged;
        }

        private string? FormattedSymbolName
        {
            get
            {
                if (_chartContext.SymbolName.Length > MaxSymbolLength)
                {
                    return _chartContext.SymbolName.Substring(0, MaxSymbolLength) + "...";
                }

                return _chartContext.SymbolName;
            }
        }

        public string Title => FormattedSymbolName ?? "";
        public IMobileCommand ClickCommand { get; }
        
        
        private void ExecuteClick()
        {
            // Selection only records the sheet kind in the shared context; whatever observes that
            // context opens the sheet.
            _chartContext.ThreadSafeChartContext.SelectedSheetContext.SetValue(ChartSheetKind.SymbolSelector);
        }
        
        private void RaiseTitleChanged()
        {
            RaisePropertyChanged(nameof(Title));
        }
        
        public void Dispose()
        {
            _chartContext.ChartFramePeriodContext.UpdatedInUIThread -= RaiseTitleChanged;
            ClickCommand.Dispose();
        }
    }
}
