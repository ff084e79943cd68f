/*
 * Builds the phone's full-screen chart by tying layout views to the view model tree under
 * IPhoneFullScreenChartViewModel. OnLayoutCreated gives each list its row templates, and
 * CreateBindings, after the base bindings, binds buttons to commands and shows or hides panels and
 * sheets. Three helpers keep this uniform. MainTool binds a button to a command, ToolsPanel shows
 * a view only while SelectedToolsPanel equals its panel, and Sheet shows a view only while
 * SelectedSheet equals its kind. One value per view model therefore decides which tools panel and
 * which sheet part are on screen.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Converters;
using Core.Binding.Core;
using Mobile.Domain.Chart;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart
{
    /// <summary>
    /// The full-screen chart: the chart, the main tools (period, plot type, indicators, order, drawings, crosshair, options),
    /// the selected drawing's tools, and the sheet that a tool opens (trade, periods, plot types, indicators, drawings to
    /// place, options, drawing levels), each shown while it is the selected sheet.
    /// </summary>
    public class PhoneFullScreenChartView : BaseFullScreenFragment<IPhoneFullScreenChartViewModel>
    {
        protected override int LayoutId => Resource.Layout.phone_full_screen_chart;

        /// <summary>
        /// Shorthand for FindViewById used by every lookup below; nothing is cached, so each call
        /// searches the inflated layout again.
        /// </summary>
        private T View<T>(int id) where T : View => FindViewById<T>(id);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Each Row maps a row view-model type to its text, its selected flag, the command a
            // tap runs and a label for that action. The footer row always shows the fixed
            // all-periods string and has no selected state.
            View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_Periods).SetItemTemplateSelector(new TextRowTemplateSelector()
                .Row<IFavoriteChartFramePeriodViewModel>(vm => vm.Title, vm => vm.IsSelected, vm => vm.ClickCommand, "Select")
                .Row<IChartFramePeriodFooterViewModel>(vm => MobileStrings.AllPeriods, null, vm => vm.ClickCommand, "Open"));
            View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_RecentIndicators).SetItemTemplateSelector(new TextRowTemplateSelector()
                .Row<IIndicatorItemViewModelBase>(vm => vm.Name, null, vm => vm.SelectCommand, "Add"));
            // A level row shows its percentage and a displayed flag that its tap toggles. A named
            // parameter shows only its name, and any other parameter is handed to the row as
            // itself. Rows are listed from the most specific type to the most general.
            View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_DrawingLevels).SetItemTemplateSelector(new TextRowTemplateSelector()
                .Row<LevelDrawingParameterViewModel>(vm => vm.Percentage, vm => vm.IsDisplayed, vm => vm.ToggleIsDisplayedCommand, "Show or hide")
                .Row<INamedParameterViewModel>(vm => vm.Name)
                .Row<IParameterViewModel>(vm => vm));
            // Symbol rows are marked selected by the item's IsSelected, and a tap runs the item's
            // ClickCommand.
            View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_Symbols).SetItemTemplateSelector(new TextRowTemplateSelector()
                .Row<IChartSymbolSelectorItemViewModel>(vm => vm.SymbolName, vm => vm.IsSelected, vm => vm.ClickCommand, "Select"));
            SetDrawingSheetRows();
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IPhoneFullScreenChartViewModel>, IPhoneFullScreenChartViewModel> bindingSet)
        {
            // The base class's bindings are created first. This chain adds the back button, the
            // connection status and plot type as their ToString text, and the period through its
            // own converter.
            base.CreateBindings(view, bindingSet);
            // The main tools bar shows both for Main and for None, so it is the bar seen when no
            // other panel is chosen. The drawing tools replace it only for Drawing.
            bindingSet.BindClick(View<Button>(Resource.Id.FullScreenChart_Back), vm => vm.BackCommand)
                      .BindOneWay(View<TextView>(Resource.Id.FullScreenChart_ConnectionStatus), (v, status) => v.Text = status.ToString(), vm => vm.ConnectionStatus)
                      .BindDataContext(View<ChartView>(Resource.Id.FullScreenChart_Chart), vm => vm.ChartViewModel)
                      .BindText(View<Button>(Resource.Id.FullScreenChart_PeriodButton), vm => vm.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel.ChartFramePeriod, ChartFramePeriodToStringConverter.Instance)
                      .BindOneWay(View<Button>(Resource.Id.FullScreenChart_PlotTypeButton), (v, type) => v.Text = type.ToString(), vm => vm.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel.ChartPlotType)
                      .BindOneWay(View<View>(Resource.Id.FullScreenChart_MainTools), (v, panel) => v.Visibility = (panel == SelectedToolsPanel.Main || panel == SelectedToolsPanel.None).ToViewState(), vm => vm.ChartToolsPanelViewModel.SelectedToolsPanel)
                      .BindOneWay(View<View>(Resource.Id.FullScreenChart_DrawingTools), (v, panel) => v.Visibility = (panel == SelectedToolsPanel.Drawing).ToViewState(), vm => vm.ChartToolsPanelViewModel.SelectedToolsPanel);
            // Short taps on the main tools bar. MainTool binds each button through
            // BindClickAndEnability with the matching command of ChartMainToolsPanelViewModel.
            MainTool(bindingSet, Resource.Id.FullScreenChart_PeriodButton, vm => vm.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel.ChartFramePeriodShortTapCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_PlotTypeButton, vm => vm.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel.PlotTypeShortTapCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_IndicatorsButton, vm => vm.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel.IndicatorShortTapCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_OrderButton, vm => vm.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel.OrderShortTapCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_DrawingsButton, vm => vm.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel.DrawingShortTapCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_CrosshairButton, vm => vm.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel.CrosshairShortTapCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_SettingsButton, vm => vm.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel.SettingsShortTapCommand);
            // A long tap on a tool opens its screen: period selector, indicator list, new order, drawings list, settings.
            bindingSet.BindLongClick(View<Button>(Resource.Id.FullScreenChart_PeriodButton), vm => vm.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel.ChartFramePeriodLongTapCommand)
                      .BindLongClick(View<Button>(Resource.Id.FullScreenChart_OrderButton), vm => vm.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel.OrderLongTapCommand)
                      .BindLongClick(View<Button>(Resource.Id.FullScreenChart_IndicatorsButton), vm => vm.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel.IndicatorLongTapCommand)
                      .BindLongClick(View<Button>(Resource.Id.FullScreenChart_DrawingsButton), vm => vm.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel.DrawingLongTapCommand)
                      .BindLongClick(View<Button>(Resource.Id.FullScreenChart_SettingsButton), vm => vm.ChartToolsPanelViewModel.ChartMainToolsPanelViewModel.SettingsLongTapCommand);
            // The drawing tools bar's remove, levels-sheet and lock buttons, bound like the main
            // tools.
            MainTool(bindingSet, Resource.Id.FullScreenChart_DrawingRemoveButton, vm => vm.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel.RemoveCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_DrawingLevelsButton, vm => vm.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel.OpenDrawingLevelsSheetCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_DrawingLockButton, vm => vm.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel.ToggleLockCommand);

            // The sheet container is visible while any sheet is selected, that is, while
            // SelectedSheet is not null. Each part bound through Sheet shows only for its own
            // kind. With no sheet selected, the container and every part are Gone. With one
            // selected, the container and that kind's part appear together.
            bindingSet.BindOneWay(View<View>(Resource.Id.FullScreenChart_Sheet), (v, sheet) => v.Visibility = (sheet != null).ToViewState(), vm => vm.ChartSheetViewModel.SelectedSheet)
                      .BindClick(View<Button>(Resource.Id.FullScreenChart_HideSheetButton), vm => vm.ChartSheetViewModel.HideCommand);
            // The trade sheet's sell and buy open the order form for the chart's symbol.
            Sheet(bindingSet, Resource.Id.FullScreenChart_TradeSheet, ChartSheetKind.QuickTrade)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_SellButton), vm => ((SymbolRegularTradeViewModel)((SymbolTradeViewModel)vm.ChartSheetViewModel.SymbolTradeSheetViewModel.SymbolTradeWithInfoViewModel.TradeViewModel).RegularTradeViewModel).SellCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_BuyButton), vm => ((SymbolRegularTradeViewModel)((SymbolTradeViewModel)vm.ChartSheetViewModel.SymbolTradeSheetViewModel.SymbolTradeWithInfoViewModel.TradeViewModel).RegularTradeViewModel).BuyCommand);
            // The periods list is itself the sheet's part, so its visibility and its items are
            // bound on the same view.
            Sheet(bindingSet, Resource.Id.FullScreenChart_Periods, ChartSheetKind.ChartFramePeriod)
                .BindItemsSource(View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_Periods), vm => vm.ChartSheetViewModel.FramePeriodSheetViewModel.Items);
            Sheet(bindingSet, Resource.Id.FullScreenChart_PlotTypeSheet, ChartSheetKind.ChartPlotType);
            // One PlotType call per button: each runs its own set command and is marked selected
            // only while SelectedChartPlotType equals its type. For example, with Line current,
            // only the Line button has Selected set to true.
            PlotType(bindingSet, Resource.Id.FullScreenChart_BarsButton, ChartPlotType.Bars, vm => vm.ChartSheetViewModel.PlotTypeSheetViewModel.SetBarsCommand);
            PlotType(bindingSet, Resource.Id.FullScreenChart_CandleSticksButton, ChartPlotType.CandleSticks, vm => vm.ChartSheetViewModel.PlotTypeSheetViewModel.SetCandleSticksCommand);
            PlotType(bindingSet, Resource.Id.FullScreenChart_LineButton, ChartPlotType.Line, vm => vm.ChartSheetViewModel.PlotTypeSheetViewModel.SetLineCommand);
            PlotType(bindingSet, Resource.Id.FullScreenChart_DotsButton, ChartPlotType.Dots, vm => vm.ChartSheetViewModel.PlotTypeSheetViewModel.SetDotsCommand);
            PlotType(bindingSet, Resource.Id.FullScreenChart_AreaButton, ChartPlotType.Area, vm => vm.ChartSheetViewModel.PlotTypeSheetViewModel.SetAreaCommand);
            // Add and list buttons use BindClick with the sheet's Search and Edit members, with no
            // enability binding. The recent indicators fill the list whose rows were given an Add
            // action in OnLayoutCreated.
            Sheet(bindingSet, Resource.Id.FullScreenChart_IndicatorSheet, ChartSheetKind.Indicators)
                .BindClick(View<Button>(Resource.Id.FullScreenChart_AddIndicatorButton), vm => vm.ChartSheetViewModel.IndicatorSheetViewModel.Search)
                .BindClick(View<Button>(Resource.Id.FullScreenChart_IndicatorListButton), vm => vm.ChartSheetViewModel.IndicatorSheetViewModel.Edit)
                .BindItemsSource(View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_RecentIndicators), vm => vm.ChartSheetViewModel.IndicatorSheetViewModel.RecentlyUsedIndicators);
            // Each add button runs its own add command through BindClickAndEnability. The group
            // buttons that choose which of these buttons show are bound in
            // BindDrawingToolsAndSheets.
            Sheet(bindingSet, Resource.Id.FullScreenChart_DrawingsSheet, ChartSheetKind.Drawings)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddHorizontalLineButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddHorizontalLineCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddVerticalLineButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddVerticalLineCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddTrendLineButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddTrendLineCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddRayButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddRayCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddFibonacciRetracementButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddFibonacciRetracementCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddRectangleButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddRectangleCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddTextButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddTextCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddArrowLineButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddArrowLineCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddEquidistantPriceChannelButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddEquidistantPriceChannelCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddPitchforkAndrewsButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddPitchforkAndrewsCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddPitchforkSchiffButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddPitchforkSchiffCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddPitchforkModifiedSchiffButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddPitchforkModifiedSchiffCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddEllipseButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddEllipseCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddTriangleButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddTriangleCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddFibonacciExpansionButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddFibonacciExpansionCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddFibonacciArcButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddFibonacciArcCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddFibonacciFanButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddFibonacciFanCommand)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_AddFibonacciTimezonesButton), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.AddFibonacciTimezonesCommand);
            // The options sheet view receives OptionsSheetViewModel as its own data context and
            // binds its content from there.
            Sheet(bindingSet, Resource.Id.FullScreenChart_OptionsSheet, ChartSheetKind.Options)
                .BindDataContext(View<ChartOptionsSheetView>(Resource.Id.FullScreenChart_OptionsSheet), vm => vm.ChartSheetViewModel.OptionsSheetViewModel);
            Sheet(bindingSet, Resource.Id.FullScreenChart_DrawingLevels, ChartSheetKind.DrawingLevels)
                .BindItemsSource(View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_DrawingLevels), vm => vm.ChartSheetViewModel.DrawingLevelsSheetViewModel.Parameters);
            // The drawing tools and sheets, the symbol and price-alert sheets, and the selected
            // item's tools are bound after the sheets above.
            BindDrawingToolsAndSheets(bindingSet);
            SymbolSelectorAndPriceAlertSheets(bindingSet);
            SelectedItemTools(bindingSet);
        }

        /// <summary>
        /// The symbol selector sheet (the recent symbols, a row's Select charts it; Find symbol searches all), the sheet that
        /// makes a bid or ask price alert at the selected horizontal line's price and the one that edits the selected
        /// alert's price (text that is no price is refused and leaves the alert as it is).
        /// </summary>
        private void SymbolSelectorAndPriceAlertSheets(BindingDescriptionSet<BaseFragment<IPhoneFullScreenChartViewModel>, IPhoneFullScreenChartViewModel> bindingSet)
        {
            // The find button's enabled state follows FindSymbolCommand. The symbol list's rows
            // were set up in OnLayoutCreated.
            Sheet(bindingSet, Resource.Id.FullScreenChart_SymbolSelectorSheet, ChartSheetKind.SymbolSelector)
                .BindClickAndEnability(View<Button>(Resource.Id.FullScreenChart_FindSymbolButton), vm => vm.ChartSheetViewModel.SymbolSelectorSheetViewModel.FindSymbolCommand)
                .BindItemsSource(View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_Symbols), vm => vm.ChartSheetViewModel.SymbolSelectorSheetViewModel.Symbols);
            // The price is shown through DecimalToStringConverter. The leave-line checkbox is
            // two-way, so ticking it writes LeaveHorizontalLine back. The titles and details of
            // the bid and ask alerts are one-way texts.
            Sheet(bindingSet, Resource.Id.FullScreenChart_CreatePriceAlertSheet, ChartSheetKind.CreatePriceAlert)
                .BindText(View<TextView>(Resource.Id.FullScreenChart_CreatePriceAlertPrice), vm => vm.ChartSheetViewModel.CreatePriceAlertSheetViewModel.Price, DecimalToStringConverter.Instance)
                .BindCheckedTwoWay(View<CheckBox>(Resource.Id.FullScreenChart_LeaveHorizontalLineCheckBox), vm => vm.ChartSheetViewModel.CreatePriceAlertSheetViewModel.LeaveHorizontalLine)
                .BindText(View<Button>(Resource.Id.FullScreenChart_CreateBidPriceAlertButton), vm => vm.ChartSheetViewModel.CreatePriceAlertSheetViewModel.BidPriceAlertTitle)
                .BindText(View<TextView>(Resource.Id.FullScreenChart_BidPriceAlertDetails), vm => vm.ChartSheetViewModel.CreatePriceAlertSheetViewModel.BidPriceAlertDetails)
                .BindText(View<Button>(Resource.Id.FullScreenChart_CreateAskPriceAlertButton), vm => vm.ChartSheetViewModel.CreatePriceAlertSheetViewModel.AskPriceAlertTitle)
                .BindText(View<TextView>(Resource.Id.FullScreenChart_AskPriceAlertDetails), vm => vm.ChartSheetViewModel.CreatePriceAlertSheetViewModel.AskPriceAlertDetails);
            // The bid and ask buttons get their text from the chain above and their commands here,
            // so the same two buttons carry both bindings.
            MainTool(bindingSet, Resource.Id.FullScreenChart_CreateBidPriceAlertButton, vm => vm.ChartSheetViewModel.CreatePriceAlertSheetViewModel.CreateBidPriceAlertCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_CreateAskPriceAlertButton, vm => vm.ChartSheetViewModel.CreatePriceAlertSheetViewModel.CreateAskPriceAlertCommand);
            var price = View<EditText>(Resource.Id.FullScreenChart_EditPriceAlertPrice);
            // On every text change the field is checked with the converter used by the binding
            // below. When ConvertBack returns DoNothing, the field shows the
            // TheValueShouldNotBeEmpty error; otherwise the error is cleared. For example, "abc",
            // an empty field and "0" all show the error, while "1.25" clears it.
            price.TextChanged += (sender, args) => price.Error = PriceTextConverter.Instance.ConvertBack(price.Text, null) == BindingConstant.DoNothing ? MobileStrings.TheValueShouldNotBeEmpty : null;
            // The edit field is itself the sheet's part. Its Text is bound two-way through
            // PriceTextConverter, so only a positive price reaches the view model.
            Sheet(bindingSet, Resource.Id.FullScreenChart_EditPriceAlertPrice, ChartSheetKind.EditPriceAlert)
                .BindProperty(price, v => v.Text, vm => vm.ChartSheetViewModel.EditPriceAlertSheetViewModel.Price, BindingMode.TwoWay, PriceTextConverter.Instance);
        }

        /// <summary>
        /// The tools of what is selected on the chart, each shown while its panel is the selected one: the crosshair's (off,
        /// distance measure and its readout), a position's (edit, double, reverse, close), a pending order's (edit, cancel)
        /// and a price alert's (edit, duplicate, remove).
        /// </summary>
        private void SelectedItemTools(BindingDescriptionSet<BaseFragment<IPhoneFullScreenChartViewModel>, IPhoneFullScreenChartViewModel> bindingSet)
        {
            // The on and off measure buttons take opposite visibilities from
            // IsDistanceMeasureActive, so exactly one of them shows. The distance text is bound to
            // three values, and each change re-reads all of them through ShowDistance; the value
            // passed in is ignored.
            ToolsPanel(bindingSet, Resource.Id.FullScreenChart_CrosshairTools, SelectedToolsPanel.Crosshair)
                .BindOneWay(View<View>(Resource.Id.FullScreenChart_DistanceMeasureOnButton), (v, on) => v.Visibility = (!on).ToViewState(), vm => vm.ChartToolsPanelViewModel.ChartCrosshairToolsPanelViewModel.IsDistanceMeasureActive)
                .BindOneWay(View<View>(Resource.Id.FullScreenChart_DistanceMeasureOffButton), (v, on) => v.Visibility = on.ToViewState(), vm => vm.ChartToolsPanelViewModel.ChartCrosshairToolsPanelViewModel.IsDistanceMeasureActive)
                .BindOneWay(View<TextView>(Resource.Id.FullScreenChart_DistanceText), (v, _) => ShowDistance(v), vm => vm.ChartToolsPanelViewModel.ChartCrosshairToolsPanelViewModel.IsDistanceMeasureActive)
                .BindOneWay(View<TextView>(Resource.Id.FullScreenChart_DistanceText), (v, _) => ShowDistance(v), vm => vm.ChartToolsPanelViewModel.ChartCrosshairToolsPanelViewModel.PeriodDistanceString)
                .BindOneWay(View<TextView>(Resource.Id.FullScreenChart_DistanceText), (v, _) => ShowDistance(v), vm => vm.ChartToolsPanelViewModel.ChartCrosshairToolsPanelViewModel.PipsOrPointsString);
            // The crosshair panel's off, measure-on and measure-off buttons, each bound to its
            // command on ChartCrosshairToolsPanelViewModel.
            MainTool(bindingSet, Resource.Id.FullScreenChart_CrosshairOffButton, vm => vm.ChartToolsPanelViewModel.ChartCrosshairToolsPanelViewModel.TurnOffCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_DistanceMeasureOnButton, vm => vm.ChartToolsPanelViewModel.ChartCrosshairToolsPanelViewModel.TurnOnDistanceMeasureCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_DistanceMeasureOffButton, vm => vm.ChartToolsPanelViewModel.ChartCrosshairToolsPanelViewModel.TurnOffDistanceMeasureCommand);
            // The position and order panels each show only for their own SelectedToolsPanel value.
            // Their buttons are bound like the main tools.
            ToolsPanel(bindingSet, Resource.Id.FullScreenChart_PositionTools, SelectedToolsPanel.Position);
            MainTool(bindingSet, Resource.Id.FullScreenChart_PositionEditButton, vm => vm.ChartToolsPanelViewModel.ChartPositionToolsPanelViewModel.EditCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_PositionDoubleButton, vm => vm.ChartToolsPanelViewModel.ChartPositionToolsPanelViewModel.DoubleCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_PositionReverseButton, vm => vm.ChartToolsPanelViewModel.ChartPositionToolsPanelViewModel.ReverseCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_PositionCloseButton, vm => vm.ChartToolsPanelViewModel.ChartPositionToolsPanelViewModel.CloseSingleTapCommand);
            ToolsPanel(bindingSet, Resource.Id.FullScreenChart_OrderTools, SelectedToolsPanel.Order);
            MainTool(bindingSet, Resource.Id.FullScreenChart_OrderEditButton, vm => vm.ChartToolsPanelViewModel.ChartOrderToolsPanelViewModel.EditCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_OrderCancelButton, vm => vm.ChartToolsPanelViewModel.ChartOrderToolsPanelViewModel.CancelCommand);
            // The edit button's Selected state follows IsEditButtonSelected, in addition to its
            // command binding below.
            ToolsPanel(bindingSet, Resource.Id.FullScreenChart_PriceAlertTools, SelectedToolsPanel.PriceAlert)
                .BindOneWay(View<Button>(Resource.Id.FullScreenChart_PriceAlertEditButton), (v, selected) => v.Selected = selected, vm => vm.ChartToolsPanelViewModel.ChartPriceAlertsToolsPanelViewModel.IsEditButtonSelected);
            MainTool(bindingSet, Resource.Id.FullScreenChart_PriceAlertEditButton, vm => vm.ChartToolsPanelViewModel.ChartPriceAlertsToolsPanelViewModel.EditCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_PriceAlertDuplicateButton, vm => vm.ChartToolsPanelViewModel.ChartPriceAlertsToolsPanelViewModel.DuplicateCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_PriceAlertRemoveButton, vm => vm.ChartToolsPanelViewModel.ChartPriceAlertsToolsPanelViewModel.RemoveCommand);
        }

        /// <summary>The measured distance while the measure is on, following each of the crosshair panel's values.</summary>
        private void ShowDistance(TextView distance)
        {
            // The values are read from the current DataContext rather than from the binding value,
            // so the text always combines the latest period distance and pips-or-points strings.
            // For example, with A and B it reads "A B". With the measure off it is empty.
            var crosshair = DataContext.ChartToolsPanelViewModel.ChartCrosshairToolsPanelViewModel;
            distance.Text = crosshair.IsDistanceMeasureActive ? crosshair.PeriodDistanceString + " " + crosshair.PipsOrPointsString : "";
        }

        /// <summary>A tools panel shows while it is the selected one.</summary>
        private BindingDescriptionSet<BaseFragment<IPhoneFullScreenChartViewModel>, IPhoneFullScreenChartViewModel> ToolsPanel(
            BindingDescriptionSet<BaseFragment<IPhoneFullScreenChartViewModel>, IPhoneFullScreenChartViewModel> bindingSet, int id, SelectedToolsPanel panel) =>
            bindingSet.BindOneWay(View<View>(id), (v, selected) => v.Visibility = (selected == panel).ToViewState(), vm => vm.ChartToolsPanelViewModel.SelectedToolsPanel);

        /// <summary>A price typed in the invariant form; text that is no price above zero leaves the price as it is.</summary>
        private sealed class PriceTextConverter : IValueConverter
        {
            /// <summary>
            /// One shared instance; the converter keeps no state.
            /// </summary>
            public static readonly PriceTextConverter Instance = new PriceTextConverter();

            /// <summary>
            /// A decimal becomes its invariant text, so 1.5m shows as "1.5" whatever the device's
            /// culture. Any other value, null included, shows as an empty string.
            /// </summary>
            public object Convert(object value, object parameter) => value is decimal price ? price.ToString(CultureInfo.InvariantCulture) : string.Empty;

            /// <summary>
            /// A value that is not a string makes the parse fail. NumberStyles.Number allows
            /// surrounding spaces, a leading sign and a decimal point, so " 2.50 " gives 2.50. "-1"
            /// parses but is not above zero, so it yields DoNothing like unparsable text.
            /// </summary>
            public object ConvertBack(object value, object parameter) =>
                decimal.TryParse(value as string, NumberStyles.Number, CultureInfo.InvariantCulture, out var price) && price > 0 ? price : BindingConstant.DoNothing;
        }

        /// <summary>
        /// Binds any command button, not only main tools, through BindClickAndEnability. The set is
        /// returned for chaining.
        /// </summary>
        private BindingDescriptionSet<BaseFragment<IPhoneFullScreenChartViewModel>, IPhoneFullScreenChartViewModel> MainTool(
            BindingDescriptionSet<BaseFragment<IPhoneFullScreenChartViewModel>, IPhoneFullScreenChartViewModel> bindingSet, int id,
            Expression<Func<IPhoneFullScreenChartViewModel, IMobileCommand>> command) => bindingSet.BindClickAndEnability(View<Button>(id), command);

        /// <summary>A plot type's button on the plot-type sheet: selected while it is the chart's type; a tap sets it.</summary>
        private void PlotType(BindingDescriptionSet<BaseFragment<IPhoneFullScreenChartViewModel>, IPhoneFullScreenChartViewModel> bindingSet, int id, ChartPlotType type,
            Expression<Func<IPhoneFullScreenChartViewModel, IMobileCommand>> command) =>
            MainTool(bindingSet, id, command).BindOneWay(View<Button>(id), (v, current) => v.Selected = current == type, vm => vm.ChartSheetViewModel.PlotTypeSheetViewModel.SelectedChartPlotType);

        /// <summary>A sheet's part shows while that sheet is the selected one.</summary>
        private BindingDescriptionSet<BaseFragment<IPhoneFullScreenChartViewModel>, IPhoneFullScreenChartViewModel> Sheet(
            BindingDescriptionSet<BaseFragment<IPhoneFullScreenChartViewModel>, IPhoneFullScreenChartViewModel> bindingSet, int id, ChartSheetKind kind) =>
            bindingSet.BindOneWay(View<View>(id), (v, sheet) => v.Visibility = (sheet == kind).ToViewState(), vm => vm.ChartSheetViewModel.SelectedSheet);

        /// <summary>
        /// The rows of the selected drawing's sheets: a swatch per parameter group (a colour's shows the colour; a tap picks it)
        /// and the fields of the picked one (a colour's: its swatches to choose, then its custom colour).
        /// </summary>
        private void SetDrawingSheetRows()
        {
            // The details and coordinates lists share templates. A colour parameter gets its own
            // row layout, and any other sheet parameter gets the general parameter layout, each
            // built by a DataContextRowViewHolder of its type.
            foreach (var id in new[] { Resource.Id.FullScreenChart_DrawingDetails, Resource.Id.FullScreenChart_DrawingCoordinates })
            {
                View<DecoratedRecyclerView>(id).SetItemTemplateSelector(new TextRowTemplateSelector()
                    .Row<IDrawingParametersSheetColorParameterViewModel>(Resource.Layout.drawing_parameters_sheet_color_row, (view, context) => new DataContextRowViewHolder<IDrawingParametersSheetColorParameterViewModel>(view, context))
                    .Row<IDrawingParametersSheetParameterViewModel>(Resource.Layout.drawing_parameters_sheet_parameter_row, (view, context) => new DataContextRowViewHolder<IDrawingParametersSheetParameterViewModel>(view, context)));
            }

            // A levels row shows its title and selected state, and a tap runs its TapCommand.
            View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_PriceTimeLevels).SetItemTemplateSelector(new TextRowTemplateSelector()
                .Row<IDrawingParametersSheetTextParameterViewModel>(vm => vm.Title, vm => vm.IsSelected, vm => vm.TapCommand, "Open"));

            // The three field lists share one template set. Integer, price and date-time fields
            // all use the number row layout with different holders. Prices go through
            // DecimalToStringConverter and dates through DateTimeTextConverter. Colour swatches
            // come before the custom colour row, and the final object row passes any remaining
            // item as itself.
            foreach (var id in new[] { Resource.Id.FullScreenChart_DrawingDetailsFields, Resource.Id.FullScreenChart_DrawingCoordinateFields, Resource.Id.FullScreenChart_PriceTimeLevelFields })
            {
                View<DecoratedRecyclerView>(id).SetItemTemplateSelector(new TextRowTemplateSelector()
                    .Row<INumberParameterViewModel<int>>(Resource.Layout.number_parameter_row, (view, context) => new NumberParameterRowViewHolder<int>(view, context))
                    .Row<PriceParameterViewModel>(Resource.Layout.number_parameter_row, (view, context) =>
                        new FieldParameterRowViewHolder<PriceParameterViewModel, decimal?>(view, context, vm => vm.Value, DecimalToStringConverter.Instance))
                    .Row<DateTimeParameterViewModel>(Resource.Layout.number_parameter_row, (view, context) =>
                        new FieldParameterRowViewHolder<DateTimeParameterViewModel, DateTime?>(view, context, vm => vm.Value, DateTimeTextConverter.Instance))
                    .Row<IColorViewModel>(vm => vm.Argb, vm => vm.IsSelected, vm => vm.SelectCommand, "Choose")
                    .Row<IColorRowParameterViewModel>(vm => vm.Name, vm => vm.Argb, vm => vm.SelectCustomColorCommand, "Custom")
                    .Row<LevelDrawingParameterViewModel>(vm => vm.Percentage, vm => vm.IsDisplayed, vm => vm.ToggleIsDisplayedCommand, "Show or hide")
                    .Row<INamedParameterViewModel>(vm => vm.Name)
                    .Row<object>(vm => vm));
            }
        }

        /// <summary>
        /// The selected drawing's tools (rotate, duplicate, edit, its style and points sheets, a price alert from a horizontal
        /// line, the price alerts screen), the drawings sheet's groups, and the style sheet (a Text drawing's text), points sheet
        /// and price and time levels sheet (a Fibonacci fan's levels).
        /// </summary>
        private void BindDrawingToolsAndSheets(BindingDescriptionSet<BaseFragment<IPhoneFullScreenChartViewModel>, IPhoneFullScreenChartViewModel> bindingSet)
        {
            // Besides the command binding, each rotate button's Enabled is also written from
            // CanRotateCounterclockwise or CanRotateClockwise.
            MainTool(bindingSet, Resource.Id.FullScreenChart_DrawingRotateCounterclockwiseButton, vm => vm.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel.RotateCounterclockwiseCommand)
                .BindOneWay(View<Button>(Resource.Id.FullScreenChart_DrawingRotateCounterclockwiseButton), (v, can) => v.Enabled = can, vm => vm.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel.CanRotateCounterclockwise);
            MainTool(bindingSet, Resource.Id.FullScreenChart_DrawingRotateClockwiseButton, vm => vm.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel.RotateClockwiseCommand)
                .BindOneWay(View<Button>(Resource.Id.FullScreenChart_DrawingRotateClockwiseButton), (v, can) => v.Enabled = can, vm => vm.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel.CanRotateClockwise);
            MainTool(bindingSet, Resource.Id.FullScreenChart_DrawingDuplicateButton, vm => vm.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel.DuplicateCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_DrawingEditButton, vm => vm.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel.EditCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_DrawingDetailsButton, vm => vm.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel.OpenDrawingEditorSheetCommand);
            // The coordinates button's Enabled is also written from IsCoordinatesEditingEnabled.
            MainTool(bindingSet, Resource.Id.FullScreenChart_DrawingCoordinatesButton, vm => vm.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel.OpenDrawingCoordinatesSheetCommand)
                .BindOneWay(View<Button>(Resource.Id.FullScreenChart_DrawingCoordinatesButton), (v, enabled) => v.Enabled = enabled, vm => vm.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel.IsCoordinatesEditingEnabled);
            MainTool(bindingSet, Resource.Id.FullScreenChart_DrawingPriceAlertButton, vm => vm.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel.CreatePriceAlertCommand);
            MainTool(bindingSet, Resource.Id.FullScreenChart_DrawingPriceAlertsButton, vm => vm.ChartToolsPanelViewModel.ChartDrawingToolsPanelViewModel.OpenPriceAlertScreenCommand);

            // Each call pairs a group button with its group view. With SelectedDrawingGroup at
            // Fibonacci, only the Fibonacci button is selected and only the Fibonacci group shows;
            // the other four are Gone.
            DrawingGroup(bindingSet, Resource.Id.FullScreenChart_DrawingLinesGroupButton, Resource.Id.FullScreenChart_LinesGroup, SelectedDrawingGroup.Lines, vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.SelectLinesGroupCommand);
            DrawingGroup(bindingSet, Resource.Id.FullScreenChart_DrawingPriceAdvisorsGroupButton, Resource.Id.FullScreenChart_PriceAdvisorsGroup, SelectedDrawingGroup.PriceAdvisors, vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.SelectPriceAdvisorsGroupCommand);
            DrawingGroup(bindingSet, Resource.Id.FullScreenChart_DrawingFiguresGroupButton, Resource.Id.FullScreenChart_FiguresGroup, SelectedDrawingGroup.Figures, vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.SelectFiguresGroupCommand);
            DrawingGroup(bindingSet, Resource.Id.FullScreenChart_DrawingFibonacciGroupButton, Resource.Id.FullScreenChart_FibonacciGroup, SelectedDrawingGroup.Fibonacci, vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.SelectFibonacciGroupCommand);
            DrawingGroup(bindingSet, Resource.Id.FullScreenChart_DrawingIconsGroupButton, Resource.Id.FullScreenChart_IconsGroup, SelectedDrawingGroup.Icons, vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.SelectIconsGroupCommand);

            // The fields list flattens the selected parameter's contained parameters. Each stays
            // one item, except a colour row parameter, which becomes its selectable colours
            // followed by itself. For example, a width field plus a colour with three swatches
            // gives five items: width, the three swatches, then the colour row. Null contained
            // parameters give a null ItemsSource. The text box shows only while
            // TextDrawingTextEditParameter is not null, and its Value is bound two-way.
            Sheet(bindingSet, Resource.Id.FullScreenChart_DrawingDetailsSheet, ChartSheetKind.DrawingDetails)
                .BindItemsSource(View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_DrawingDetails), vm => vm.ChartSheetViewModel.DrawingDetailsSheetViewModel.Parameters)
                .BindOneWayNullifyOnDispose(View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_DrawingDetailsFields), (v, fields) => v.ItemsSource = fields?.SelectMany(field =>
                    field is IColorRowParameterViewModel color ? color.SelectableColors.Cast<object>().Append(color) : new object[] { field }).ToList(),
                    vm => vm.ChartSheetViewModel.DrawingDetailsSheetViewModel.SelectedParameter.ContainedParameters)
                .BindOneWay(View<EditText>(Resource.Id.FullScreenChart_DrawingText), (v, text) => v.Visibility = (text != null).ToViewState(), vm => vm.ChartSheetViewModel.DrawingDetailsSheetViewModel.TextDrawingTextEditParameter)
                .BindProperty(View<EditText>(Resource.Id.FullScreenChart_DrawingText), v => v.Text, vm => vm.ChartSheetViewModel.DrawingDetailsSheetViewModel.TextDrawingTextEditParameter.Value, BindingMode.TwoWay);
            // The coordinates sheet and the price and time levels sheet each list their parameters
            // beside the selected parameter's contained fields, without the colour flattening used
            // by the details sheet.
            Sheet(bindingSet, Resource.Id.FullScreenChart_DrawingCoordinatesSheet, ChartSheetKind.DrawingCoordinates)
                .BindItemsSource(View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_DrawingCoordinates), vm => vm.ChartSheetViewModel.DrawingCoordinatesSheetViewModel.Parameters)
                .BindItemsSource(View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_DrawingCoordinateFields), vm => vm.ChartSheetViewModel.DrawingCoordinatesSheetViewModel.SelectedParameter.ContainedParameters);
            Sheet(bindingSet, Resource.Id.FullScreenChart_PriceTimeLevelsSheet, ChartSheetKind.DrawingPriceTimeLevels)
                .BindItemsSource(View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_PriceTimeLevels), vm => vm.ChartSheetViewModel.PriceTimeLevelsSheetViewModel.Parameters)
                .BindItemsSource(View<DecoratedRecyclerView>(Resource.Id.FullScreenChart_PriceTimeLevelFields), vm => vm.ChartSheetViewModel.PriceTimeLevelsSheetViewModel.SelectedParameter.ContainedParameters);
        }

        /// <summary>A group's button on the drawings sheet, selected while its group is; the group's drawings show while it is.</summary>
        private void DrawingGroup(BindingDescriptionSet<BaseFragment<IPhoneFullScreenChartViewModel>, IPhoneFullScreenChartViewModel> bindingSet, int buttonId, int groupId,
            SelectedDrawingGroup group, Expression<Func<IPhoneFullScreenChartViewModel, IMobileCommand>> command) =>
            MainTool(bindingSet, buttonId, command)
                .BindOneWay(View<Button>(buttonId), (v, current) => v.Selected = current == group, vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.SelectedDrawingGroup)
                .BindOneWay(View<View>(groupId), (v, current) => v.Visibility = (current == group).ToViewState(), vm => vm.ChartSheetViewModel.DrawingsSheetViewModel.SelectedDrawingGroup);
    }
}
