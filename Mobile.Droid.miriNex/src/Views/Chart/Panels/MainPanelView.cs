/*
 * Hosts the chart's main price panel on Android. It finds its child views in the panel layout,
 * styles the bid and ask lines and the resize handle, and ties all of them to an
 * IMainPanelViewModel. Prebind puts the current view-model values into the axes, price lines, grid
 * area and crosshair panel straight away and returns Delayed; CreateBindings then keeps those
 * views, plus the warning, scroll-to-end, separator and symbol-selector views, in step with the
 * view model. CreateControllersIfPossible builds gesture and overlay controllers over the grid
 * area, and DisposeControllersIfNeeded cancels the shared token and disposes and clears every
 * controller field.
 */
using System.Diagnostics.CodeAnalysis;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.System;
using JetBrains.Annotations;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Chart.AutoScale;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Crosshair;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Chart.Panels.Resizing;
using Mobile.Droid.miriNex.Views.Chart.Scroll;
using Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp;
using Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral;
using Mobile.Droid.miriNex.Views.Chart.Trades;
using Mobile.Droid.miriNex.Views.Chart.Zoom;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Trades;
using Application = Core.Tools.Application;

namespace Mobile.Droid.miriNex.Views.Chart.Panels;

/// <summary>
/// The controllers held in the fields below are released through DisposeControllersIfNeeded rather
/// than through an IDisposable implementation on this view.
/// </summary>
[SuppressMessage("Design", "CA1001:Types that own disposable fields should be disposable", Justification = "Remove")]
[Register("mirinex.MainPanelView")]
public class MainPanelView : ChartViewWithInnerControllers<MainPanelView, IMainPanelViewModel>
{
    /// <summary>
    /// Every controller field is assigned in CreateControllersIfPossible and released and set back
    /// to null in DisposeControllersIfNeeded. Only the drawings controller is created for every
    /// chart size; the others exist only on a full-screen chart.
    /// </summary>
    private AutoScaleController _autoScaleController;
    private IChartPriceScrollableCollectionController _chartTradeCollectionController;
    private ICrosshairPanelController _crosshairPanelController;
    private IDrawingsController _drawingsController;
    private PanelResizeWithDragGestureController _panelResizingGestureRecognizerHandler;
    private PanelZoomController _panelZoomController;
    /// <summary>
    /// Created only on the full-screen path. DisposeControllersIfNeeded cancels it and sets it to
    /// null, and CreateControllersIfPossible checks it to stop building controllers once that has
    /// happened.
    /// </summary>
    private IPrivateCancellationToken _privateCancellationToken;
    private ScaleToFitOnDoubleTapController _scaleToFitOnDoubleTapController;
    private ScrollController _scrollController;
    private ZoomController _zoomController;

    public MainPanelView(Context context)
        : base(context)
    {
    }

    /// <summary>
    /// Used when the view is inflated from XML, where the attribute set carries the layout
    /// attributes.
    /// </summary>
    public MainPanelView(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {
    }

    protected override int LayoutId => Resource.Layout.chart_panel_view;
    
    /// <summary>
    /// Each of these properties calls FindViewById on every access instead of caching the child, so
    /// a lookup runs every time the property is read.
    /// </summary>
    private PriceLineView BidLineView => FindViewById<PriceLineView>(Resource.Id.bid_line_view);

    private PriceLineView AskLineView => FindViewById<PriceLineView>(Resource.Id.ask_line_view);

    private View XAxisSeparator => FindViewById(Resource.Id.x_axis_separator_view);

    private View YAxisSeparator => FindViewById(Resource.Id.y_axis_separator_view);

    private XAxis XAxis => FindViewById<XAxis>(Resource.Id.x_axis);

    private YAxis YAxis => FindViewById<YAxis>(Resource.Id.y_axis);

    private ImageView ScrollToTheEndImageView => FindViewById<ImageView>(Resource.Id.scroll_to_the_end_image_view);
    
    private MainPanelGridArea MainPanelGridArea => FindViewById<MainPanelGridArea>(Resource.Id.main_panel_grid_area);

    private View ResizeHandle => FindViewById(Resource.Id.resize_handle);

    private View ResizeArea => FindViewById(Resource.Id.resize_area);

    private View SeparatorResizeArea => FindViewById(Resource.Id.separator_resize_area);

    private View SeparatorView => FindViewById(Resource.Id.separator_view);

    private CrosshairToolPanelView CrosshairToolPanelView => FindViewById<CrosshairToolPanelView>(Resource.Id.chart_crosshair_tool_panel_view);

    private ChartPriceScrollableCollectionView ChartPriceScrollableCollectionView =>
        FindViewById<ChartPriceScrollableCollectionView>(Resource.Id.chart_price_scrollable_collection_view);

    private ChartTradingCentralTargetLevelCollectionView ChartTradingCentralTargetLevelCollectionView =>
        FindViewById<ChartTradingCentralTargetLevelCollectionView>(Resource.Id.chart_trading_central_target_level_collection_view);

    private ChartBbspTargetLevelCollectionView ChartBbspTargetLevelCollectionView =>
        FindViewById<ChartBbspTargetLevelCollectionView>(Resource.Id.chart_bbsp_target_level_collection_view);

    private DrawingsAnchorView DrawingsAnchorView => FindViewById<DrawingsAnchorView>(Resource.Id.chart_main_panel_drawings_anchor);

    private FrameLayout LimitTradesCountWarningImageHolderView =>
        FindViewById<FrameLayout>(Resource.Id.limit_trades_count_warning_image_holder_view);

    private FrameLayout HangingTrendBarRequestsWarningImageHolderView =>
        FindViewById<FrameLayout>(Resource.Id.hanging_trend_bar_requests_warning_image_holder_view);

    private ChartSymbolSelectorView SymbolSelectorView => FindViewById<ChartSymbolSelectorView>(Resource.Id.chart_symbol_selector_view);

    /// <summary>
    /// Holds the tools-panel background colour, which the binding in CreateBindings copies here.
    /// The panel-zoom and resize controllers read it through lambdas, so each read sees the colour
    /// current at that moment.
    /// </summary>
    public Argb SeparatorViewColor { get; [UsedImplicitly] set; }

    protected override void ApplyStyles()
    {
        base.ApplyStyles();

        // The main panel always shows the date-time label in its crosshair tool panel.
        CrosshairToolPanelView.ShowDateTimeLabel = true;

        // Both price lines share one default stroke width and differ only in colour, which is
        // taken from the theme's materialBid and materialAsk attributes.
        var width = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();

        var bidColor = this.GetMaterialColor(Resource.Attribute.materialBid);
        BidLineView.LineParameters = new LineParameters(bidColor, width);

        var askColor = this.GetMaterialColor(Resource.Attribute.materialAsk);
        AskLineView.LineParameters = new LineParameters(askColor, width);

        ResizeHandle.OutlineProvider = new RoundedCornersOutlineProvider(3);
        // Without clipping to the outline, the handle's background would still draw square
        // corners; with it, the background follows the rounded outline from the provider.
        ResizeHandle.ClipToOutline = true;
    }

    private static AutoScaleController CreateAutoScaleController(IPanelViewModel panelViewModel)
    {
        return new AutoScaleController(panelViewModel);
    }

    private static ZoomController CreateZoomController(View gridArea, IPanelViewModel panelViewModel)
    {
        // The zoom service is resolved from the application resolver, so the caller only has to
        // supply the grid area and the view model.
        var zoomService = Resolve<IZoomService>();
        return new ZoomController(gridArea, panelViewModel, zoomService);
    }

    private static ScrollController CreateScrollController(IGridArea mainPanelGridArea, IPanelViewModel panelViewModel)
    {
        var choreographer = Resolve<IChoreographer>();
        // Same lookup as the Resolve helper, written out in full.
        var gestureCoordinator = Application.Resolver.Instance.Resolve<IGestureCoordinator>();

        return new ScrollController(mainPanelGridArea, panelViewModel, choreographer, gestureCoordinator);
    }

    private static ScaleToFitOnDoubleTapController CreateScaleToFitOnDoubleTapController(IMainPanelViewModel panelViewModel, YAxis yAxis)
    {
        return new ScaleToFitOnDoubleTapController(panelViewModel, yAxis);
    }

    protected override void CreateControllersIfPossible(IMainPanelViewModel newViewModel)
    {
        // Builds nothing when there is no view model, or when an earlier token exists and is
        // already canceled.
        if (newViewModel == null || _privateCancellationToken is { IsCanceled: true })
        {
            return;
        }

        var panelViewModel = newViewModel;
        var panelContext = panelViewModel.PanelContext;
        var chartContext = panelContext.ChartContext;

        // Pairs the grid area's drawings view with the separate anchor view, so the drawings
        // controller can use both.
        var drawingViewCollection = new DrawingViewCollection(MainPanelGridArea.DrawingsView, DrawingsAnchorView);

        // The drawings controller is created for every chart size, before the full-screen check,
        // and gets AllDrawingsMatchFilter.Instance as its filter.
        _drawingsController = Application.Resolver.Instance.Resolve<IDrawingsControllerFactory>()
            .Create(
                drawingViewCollection,
                MainPanelGridArea,
                panelViewModel.PanelContext,
                AllDrawingsMatchFilter.Instance);

        // Scroll, zoom, auto-scale, double-tap, crosshair, trade-collection, panel-zoom and resize
        // controllers exist only on a full-screen chart. On other sizes only the drawings
        // controller above is created.
        if (chartContext.ChartSize == ChartSize.FullScreen)
        {
            // A new token is created before the controllers below. If DisposeControllersIfNeeded
            // runs while they are being built, it cancels this token and clears the field.
            _privateCancellationToken = new PrivateCancellationToken();

            _scrollController = CreateScrollController(MainPanelGridArea, panelViewModel);
            _scaleToFitOnDoubleTapController = CreateScaleToFitOnDoubleTapController(newViewModel, YAxis);
            _zoomController = CreateZoomController(MainPanelGridArea, panelViewModel);
            _autoScaleController = CreateAutoScaleController(panelViewModel);
            _crosshairPanelController = Resolve<ICrosshairPanelControllerFactory>()
                .Create(true, panelContext, panelViewModel.CrosshairToolPanelViewModel, MainPanelGridArea);

            // Catches disposal that happened while the first five controllers were being created.
            // In that case the field is null or canceled, and the trade-collection, panel-zoom and
            // resize controllers are not built.
            if (_privateCancellationToken == null || _privateCancellationToken.IsCanceled)
            {
                return;
            }

            _chartTradeCollectionController = Resolve<IChartPriceScrollableCollectionControllerFactory>()
                .Create(
                    panelContext,
                    panelViewModel.ChartPriceScrollables,
                    MainPanelGridArea);

            // The colour is passed as a lambda rather than a value, so later changes to
            // SeparatorViewColor from the binding reach the controller without it being rebuilt.
            _panelZoomController = new PanelZoomController(this, SeparatorView, () => SeparatorViewColor, YAxis, newViewModel);
            // The resize gesture listens on two touch areas, the separator's resize area and the
            // panel's own resize area, and recolours SeparatorView through the same colour lambda.
            _panelResizingGestureRecognizerHandler = new PanelResizeWithDragGestureController(
                this,
                SeparatorView.NotNull(),
                () => SeparatorViewColor,
                newViewModel,
                new[]
                {
                    SeparatorResizeArea.NotNull(),
                    ResizeArea.NotNull()
                });
        }
    }

    /// <summary>
    /// Shorthand for resolving a service from the application-wide resolver.
    /// </summary>
    private static T Resolve<T>()
    {
        return Application.Resolver.Instance.Resolve<T>();
    }

    /// <summary>
    /// Puts the current view-model values into the child views before any binding exists, so they
    /// hold real data from the start. Returning Delayed leaves the ongoing updates to the bindings
    /// from CreateBindings, which cover the same properties again.
    /// </summary>
    public override BindMode Prebind(IMainPanelViewModel viewModel)
    {
        base.Prebind(viewModel);

        XAxis.ZoomParameters = viewModel.ChartContextViewModel.ZoomParameters;
        XAxis.PanelViewModel = viewModel;

        YAxis.ScalePrecision = viewModel.ScalePrecision;
        YAxis.PanelViewModel = viewModel;

        // The price comes from the UI-thread wrapper of the ask line view model, and visibility is
        // the ShowAsk option turned into a view state.
        AskLineView.Price = viewModel.AskLineViewModelWrapper.UIThreadPriceLineViewModel.Price;
        AskLineView.PanelContext = viewModel.PanelContext;
        AskLineView.Visibility = viewModel.ChartOptionsViewModel.ShowAsk.ToViewState();

        BidLineView.Price = viewModel.BidLineViewModelWrapper.UIThreadPriceLineViewModel.Price;
        BidLineView.Visibility = viewModel.ChartOptionsViewModel.ShowBid.ToViewState();
        BidLineView.PanelContext = viewModel.PanelContext;

        MainPanelGridArea.DataContext = viewModel;

        CrosshairToolPanelView.DataContext = viewModel.CrosshairToolPanelViewModel;

        // Tells the binding system to create the bindings later rather than during this call.
        return BindMode.Delayed;
    }

    /// <summary>
    /// Every binding here is one-way from view model to view, except TopItem on the
    /// price-scrollable collection. The NullifyOnDispose variants are used where the view receives
    /// the view model itself, a panel context or an item collection; plain BindOneWay is used for
    /// prices, colours, zoom parameters and precision.
    /// </summary>
    protected override void CreateBindings(BindingDescriptionSet<MainPanelView, IMainPanelViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // Both axes follow the same separator and label colours from the colour configuration,
        // converted to Android colours.
        bindingSet
            .BindOneWay(XAxis, (v, value) => v.ZoomParameters = value, vm => vm.ChartContextViewModel.ZoomParameters);
        bindingSet
            .BindOneWayNullifyOnDispose(XAxis, (v, value) => v.PanelViewModel = value, vm => vm);
        bindingSet
            .BindOneWay(XAxis, (v, value) => v.SeparatorStroke = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisSeparator);
        bindingSet
            .BindOneWay(XAxis, (v, value) => v.LabelForeground = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisLabelForeground);

        bindingSet
            .BindOneWay(YAxis, (v, value) => v.ScalePrecision = value, vm => vm.ScalePrecision);
        
        bindingSet
            .BindOneWayNullifyOnDispose(YAxis, (v, value) => v.PanelViewModel = value, vm => vm);
        bindingSet
            .BindOneWay(YAxis, (v, value) => v.SeparatorStroke = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisSeparator);
        bindingSet
            .BindOneWay(YAxis, (v, value) => v.LabelForeground = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisLabelForeground);

        // The ask and bid lines are bound the same way: price, visibility from the chart options,
        // panel context, and background from the chart background colour.
        bindingSet
            .BindOneWay(AskLineView, (v, value) => v.Price = value, vm => vm.AskLineViewModelWrapper.UIThreadPriceLineViewModel.Price)
            .BindVisibility(AskLineView, vm => vm.ChartOptionsViewModel.ShowAsk)
            .BindOneWayNullifyOnDispose(AskLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
            .BindOneWay(AskLineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background);

        bindingSet
            .BindOneWay(BidLineView, (v, value) => v.Price = value, vm => vm.BidLineViewModelWrapper.UIThreadPriceLineViewModel.Price)
            .BindVisibility(BidLineView, vm => vm.ChartOptionsViewModel.ShowBid)
            .BindOneWayNullifyOnDispose(BidLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
            .BindOneWay(BidLineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background);

        bindingSet
            .BindDataContext(MainPanelGridArea, vm => vm)
            .BindDataContext(CrosshairToolPanelView, vm => vm.CrosshairToolPanelViewModel);

        // TopItem is two-way, so a top item chosen in the view is written back to the view model.
        // The collection is hidden while IsLoading is true, and the two target-level collections
        // below follow the same rule.
        bindingSet
            .BindOneWayNullifyOnDispose(ChartPriceScrollableCollectionView, (v, value) => v.ItemsSource = value, vm => vm.ChartPriceScrollables.MainThreadViewModel.Items)
            .BindOneWayNullifyOnDispose(ChartPriceScrollableCollectionView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
            .BindProperty(ChartPriceScrollableCollectionView, v => v.TopItem, vm => vm.ChartPriceScrollables.MainThreadViewModel.TopItem, BindingMode.TwoWay)
            .BindInvertedVisibility(ChartPriceScrollableCollectionView, vm => vm.LoadingStatusViewModel.IsLoading);

        bindingSet
            .BindOneWayNullifyOnDispose(
                ChartTradingCentralTargetLevelCollectionView,
                (v, value) => v.ItemsSource = value,
                vm => vm.TradingCentralTarget.MainThreadTradingCentralViewModel.Levels)
            .BindInvertedVisibility(ChartTradingCentralTargetLevelCollectionView, vm => vm.LoadingStatusViewModel.IsLoading);

        bindingSet
            .BindOneWayNullifyOnDispose(
                ChartBbspTargetLevelCollectionView,
                (v, value) => v.ItemsSource = value,
                vm => vm.BbspTarget.MainThreadTradingCentralViewModel.Levels)
            .BindInvertedVisibility(ChartBbspTargetLevelCollectionView, vm => vm.LoadingStatusViewModel.IsLoading);

        // The panel background and both axis separators take their colours from the colour
        // configuration.
        bindingSet
            .BindBackgroundToArgb(this, vm => vm.ColorsViewModel.Configuration.Background)
            .BindBackgroundToArgb(YAxisSeparator, vm => vm.ColorsViewModel.Configuration.AxisSeparator)
            .BindBackgroundToArgb(XAxisSeparator, vm => vm.ColorsViewModel.Configuration.AxisSeparator);

        bindingSet
            .BindOneWayNullifyOnDispose(DrawingsAnchorView, (v, value) => v.PanelViewModel = value, vm => vm)
            .BindOneWay(DrawingsAnchorView, (v, value) => v.ChartTheme = value, vm => vm.ColorsViewModel.Theme);

        // The warning icon appears when the scrollables view model reports its warning image as
        // visible, and its click and enabled state come from the limit-warning dialog command.
        bindingSet
            .BindVisibility(LimitTradesCountWarningImageHolderView, vm => vm.ChartPriceScrollables.MainThreadViewModel.IsWarningImageVisible)
            .BindClickAndEnability(LimitTradesCountWarningImageHolderView,
                vm => vm.ChartPriceScrollables.MainThreadViewModel.ShowLimitWarningDialogCommand);

        // Shows the hanging-requests icon while there are hanging requests, and binds its click
        // and enabled state to the command that opens the hanging-requests dialog.
        bindingSet
            .BindVisibility(HangingTrendBarRequestsWarningImageHolderView, vm =>
                vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel.HasHangingRequests)
            .BindClickAndEnability(HangingTrendBarRequestsWarningImageHolderView, vm => vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel.ShowHangingRequestsDialogCommand);

        bindingSet
            .BindVisibility(HangingTrendBarRequestsWarningImageHolderView, vm =>
                vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel.HasHangingRequests)
            .BindClickAndEnability(HangingTrendBarRequestsWarningImageHolderView,
                vm => vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel.ShowHangingRequestsDialogCommand);

        // The scroll-to-end button's image and visibility both come from
        // ScrollToDefaultPositionKind through separate converters, and its click runs
        // ScrollToTheEndCommand.
        bindingSet
            .BindClickAndEnability(ScrollToTheEndImageView, vm => vm.ScrollToDefaultPositionViewModel.ScrollToTheEndCommand)
            .BindImageResourceFromId(ScrollToTheEndImageView, vm => vm.ScrollToDefaultPositionViewModel.ScrollToDefaultPositionKind, ScrollToDefaultPositionKindToResourceIdConverter.Instance)
            .BindVisibility(ScrollToTheEndImageView, vm => vm.ScrollToDefaultPositionViewModel.ScrollToDefaultPositionKind, ScrollToDefaultPositionKindToVisibilityConverter.Instance)
            .BindBackgroundToArgb(ResizeHandle, vm => vm.ColorsViewModel.Configuration.ConnectionStatusPanelBackgroundArgb)
            .BindBackgroundToArgb(SeparatorView, vm => vm.ColorsViewModel.Configuration.ToolsPanelBackground)
            .BindOneWay(this, (view, value) => view.SeparatorViewColor = value, vm => vm.ColorsViewModel.Configuration.ToolsPanelBackground);

        // The separator between panels is shown only when the chart has indicator panels to draw.
        bindingSet
            .BindVisibility(SeparatorView, vm => vm.ChartHasIndicatorPanelsToDraw);

        // The symbol selector gets its own view model as data context, and its visibility follows
        // IsSymbolSelectorVisible.
        bindingSet
            .BindDataContext(SymbolSelectorView, vm => vm.SymbolSelectorViewModel)
            .BindVisibility(SymbolSelectorView, vm => vm.IsSymbolSelectorVisible);
    }

    /// <summary>
    /// Every field is disposed through a null-conditional call and then set to null. A second call,
    /// or a call after a non-full-screen creation where most fields stay null, does nothing
    /// further.
    /// </summary>
    protected override void DisposeControllersIfNeeded()
    {
        // Cancelling first lets a CreateControllersIfPossible call still in progress see the
        // cancellation and stop before building its remaining controllers.
        _privateCancellationToken?.Cancel();
        _privateCancellationToken = null;

        _scrollController?.Dispose();
        _scrollController = null;

        _autoScaleController?.Dispose();
        _autoScaleController = null;

        _scaleToFitOnDoubleTapController?.Dispose();
        _scaleToFitOnDoubleTapController = null;

        _crosshairPanelController?.Dispose();
        _crosshairPanelController = null;

        _zoomController?.Dispose();
        _zoomController = null;

        _chartTradeCollectionController?.Dispose();
        _chartTradeCollectionController = null;

        // The drawings controller is disposed whatever the chart size, because it is the one
        // controller created on every path.
        _drawingsController?.Dispose();
        _drawingsController = null;

        _panelZoomController?.Dispose();
        _panelZoomController = null;

        _panelResizingGestureRecognizerHandler?.Dispose();
        _panelResizingGestureRecognizerHandler = null;
    }
}
