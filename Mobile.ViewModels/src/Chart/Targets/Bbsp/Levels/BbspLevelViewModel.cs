/*
 * Gives one chart level its price, title and type, plus a pip distance to the live bid that is
 * refreshed on every UI-thread quote change. The tap command writes the sheet kind chosen at
 * construction into the chart's selected-sheet context. The constructor subscribes to quote
 * changes and Dispose removes that handler.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Levels
{
    /// <summary>
    /// One BBSP level drawn on the main panel. The pips show its distance from the current bid, and a
    /// tap opens the target's sheet.
    /// </summary>
    public sealed class BbspLevelViewModel : ViewModel, IBbspLevelViewModel
    {
        private readonly IPipsFormatService _pipsFormatService;

        public BbspLevelViewModel(IPanelContext panelContext, BbspLevelType levelType, double price, string title,
            ChartSheetKind sheetKind, IPipsFormatService pipsFormatService)
        {
            PanelContext = panelContext;
            LevelType = levelType;
            Price = price;
            Title = title;
            _pipsFormatService = pipsFormatService;
            // The sheet kind is captured here, so a tap opens whichever sheet the factory picked
            // when the level was built.
            TapCommand = new MobileRelayCommand(() => PanelContext.ChartContext.ThreadSafeChartContext.SelectedSheetContext.SetValue(sheetKind));
            // This handler keeps the instance reachable from the symbol wrapper until Dispose
            // removes it.
            PanelContext.ChartContext.SymbolWrapper.UIThreadQuotesChanged += OnQuotesChanged;
        }

        public BbspLevelType LevelType { get; }

        public double Price { get; }

        public string Title { get; }

        public IPanelContext PanelContext { get; }

        public IMobileCommand TapCommand { get; }

        public IChartColorsForUIThreadViewModel ColorsViewModel => PanelContext.ChartContext.ColorsViewModel;

        public string FormattedPips
        {
            get
            {
                var symbol = PanelContext.ChartContext.SymbolWrapper.UIThreadSymbol;
                // Without a symbol or a bid there is nothing to measure from, so the label is
                // empty.
                if (symbol?.Bid == null)
                    return string.Empty;

                // The distance is signed and counted in pips. For example, price 1.1050, bid
                // 1.1000 and pip size 0.0001 give (0.0050)/0.0001 = 50, while a level below the
                // bid gives a negative value. Price is stored as a double and is cast back to
                // decimal here.
                var pips = ((decimal)Price - symbol.Bid.Value.Value) / symbol.DigitsInfo.PipSize;
                return _pipsFormatService.FormatForTargets(symbol.DigitsInfo, pips);
            }
        }

        private void OnQuotesChanged()
        {
            // Only the pip label depends on quotes, so it is the only property raised.
            RaisePropertyChanged(nameof(FormattedPips));
        }

        public void Dispose()
        {
            PanelContext.ChartContext.SymbolWrapper.UIThreadQuotesChanged -= OnQuotesChanged;
            TapCommand.Dispose();
        }
    }
}
