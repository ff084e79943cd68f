/*
 * Hosts one indicator panel of a chart. It inflates the panel layout, binds its Y axis, crosshair
 * panel, grid area, separators and resize handle to an indicator panel view model, and builds a
 * set of gesture, zoom, scroll and drawing controllers once a view model is available.
 * CreateControllersIfPossible builds each controller against child views of the inflated layout
 * and resolves shared services through Resolver. DisposeControllersIfNeeded cancels the private
 * token and disposes and clears every controller. The base class decides when these two methods
 * run.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Tools.Application;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.System;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Chart.AutoScale;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Crosshair;
using Mobile.Droid.miriNex.Views.Chart.Panels.Resizing;
using Mobile.Droid.miriNex.Views.Chart.Scroll;
using Mobile.Droid.miriNex.Views.Chart.Zoom;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Services;
using JetBrains.Annotations;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Chart.Panels
{
	[Register("mirinex.IndicatorPanelView")]
	public class IndicatorPanelView : ChartViewWithInnerControllers<IndicatorPanelView, IIndicatorPanelViewModel>
	{
		private AutoScaleController _autoScaleController;
		/// <summary>
		/// Child views are looked up again on every access instead of being cached, so they resolve
		/// only after the layout named by LayoutId has been inflated.
		/// </summary>
		IndicatorPanelGridArea IndicatorPanelGridArea => FindViewById<IndicatorPanelGridArea>(Resource.Id.chart_ind_panel_grid_area);
		YAxis YAxis => FindViewById<YAxis>(Resource.Id.chart_ind_panel_y_axis);
		View YAxisSeparator => FindViewById<View>(Resource.Id.chart_ind_panel_y_axis_separator);
		CrosshairToolPanelView CrosshairToolPanelView => FindViewById<CrosshairToolPanelView>(Resource.Id.chart_ind_crosshair_tool_panel_view);
		View SeparatorView => FindViewById<View>(Resource.Id.chart_ind_separator);
		View ResizeHandle => FindViewById<View>(Resource.Id.chart_ind_resize_handle);
		View ResizeArea => FindViewById<View>(Resource.Id.chart_ind_resize_area);
		View SeparatorResizeArea => FindViewById<View>(Resource.Id.chart_ind_separator_resize_area);
		private ICrosshairPanelController _crosshairPanelController;
		private IDrawingsController _drawingsController;
		private PanelResizeWithDragGestureController _panelResizingGestureRecognizerHandler;
		private PanelZoomController _panelZoomController;
		/// <summary>
		/// A new token is made with each controller set and cancelled in DisposeControllersIfNeeded
		/// before the controllers are disposed.
		/// </summary>
		private IPrivateCancellationToken _privateCancellationToken;
		private ScaleToFitOnDoubleTapController _scaleToFitOnDoubleTapController;
		private ScrollController _scrollController;
		private ZoomController _zoomController;

        public IndicatorPanelView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected override int LayoutId => Resource.Layout.chart_indicator_panel;

		/// <summary>
		/// Set by a one-way binding to ToolsPanelBackground. The two resize controllers read it
		/// through a delegate, so they see the current colour rather than the value at creation
		/// time.
		/// </summary>
		[UsedImplicitly]
		public Argb SeparatorViewColor { get; set; }

		/// <summary>
		/// IChoreographer is resolved from the container on each call, so each controller set gets
		/// whatever instance the container returns at that moment.
		/// </summary>
		private static ScrollController CreateScrollController(IGridArea mainPanelGridArea, IPanelViewModel panelViewModel)
		{
			IChoreographer choreographer = Resolver.Instance.Resolve<IChoreographer>();
			return new ScrollController(mainPanelGridArea, panelViewModel, choreographer);
		}

		protected override void ApplyStyles()
		{
			base.ApplyStyles();

			CrosshairToolPanelView.ShowDateTimeLabel = false;

			// The outline provider gives the handle rounded corners with a radius of 3. Setting
			// ClipToOutline is what clips the handle's drawing to that shape; without it the
			// outline would affect only the shadow.
			ResizeHandle.OutlineProvider = new RoundedCornersOutlineProvider(3);

			ResizeHandle.ClipToOutline = true;
		}

		protected override void CreateBindings(BindingDescriptionSet<IndicatorPanelView, IIndicatorPanelViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The YAxis gets its precision, colours and the whole view model, which is nulled when
			// the binding is disposed. The separator's background and SeparatorViewColor both
			// follow ToolsPanelBackground, so the controllers' colour matches the drawn separator.
			bindingSet.BindOneWay(YAxis, (v, value) => v.ScalePrecision = value, vm => vm.ScalePrecision)
			          .BindOneWayNullifyOnDispose(YAxis, (v, value) => v.PanelViewModel = value, vm => vm)
			          .BindOneWay(YAxis, (v, value) => v.SeparatorStroke = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisSeparator)
			          .BindOneWay(YAxis, (v, value) => v.LabelForeground = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisLabelForeground)
			          .BindDataContext(CrosshairToolPanelView, vm => vm.CrosshairToolPanelViewModel)
			          .BindDataContext(IndicatorPanelGridArea, vm => vm)
				      .BindBackgroundToArgb(this, vm => vm.ColorsViewModel.Configuration.Background)
				      .BindBackgroundToArgb(SeparatorView, vm => vm.ColorsViewModel.Configuration.ToolsPanelBackground)

				      .BindOneWay(this, (view, value) => view.SeparatorViewColor = value, vm => vm.ColorsViewModel.Configuration.ToolsPanelBackground)

				      .BindBackgroundToArgb(ResizeHandle, vm => vm.ColorsViewModel.Configuration.ConnectionStatusPanelBackgroundArgb)

				      .BindBackgroundToArgb(YAxisSeparator, vm => vm.ColorsViewModel.Configuration.AxisSeparator);
		}

		private static AutoScaleController CreateAutoScaleController(IPanelViewModel panelViewModel)
		{
			return new AutoScaleController(panelViewModel);
		}

		private static ZoomController CreateZoomController(View gridArea, IPanelViewModel panelViewModel)
		{
			IZoomService zoomService = Resolver.Instance.Resolve<IZoomService>();
			return new ZoomController(gridArea, panelViewModel, zoomService);
		}

		private static ScaleToFitOnDoubleTapController CreateScaleToFitOnDoubleTapController(IPanelViewModel panelViewModel, YAxis yAxis)
		{
			return new ScaleToFitOnDoubleTapController(panelViewModel, yAxis);
		}

		protected override void CreateControllersIfPossible(IIndicatorPanelViewModel newViewModel)
		{
			// A null view model returns before anything is created, so the fields keep whatever
			// values they already hold.
			if (newViewModel == null)
			{
				return;
			}

			_privateCancellationToken = new PrivateCancellationToken();

			var panelContext = newViewModel.PanelContext;

			_scrollController = CreateScrollController(IndicatorPanelGridArea, newViewModel);
			_autoScaleController = CreateAutoScaleController(newViewModel);
			_scaleToFitOnDoubleTapController = CreateScaleToFitOnDoubleTapController(newViewModel, YAxis);
			// The crosshair and drawings controllers come from factories resolved on each call.
			// Both work on the same grid area and panel context.
			_crosshairPanelController = Resolver.Instance.Resolve<ICrosshairPanelControllerFactory>().Create(false, panelContext, newViewModel.CrosshairToolPanelViewModel, IndicatorPanelGridArea);
			_zoomController = CreateZoomController(IndicatorPanelGridArea, newViewModel);
			_drawingsController = Resolver.Instance.Resolve<IDrawingsControllerFactory>().Create(IndicatorPanelGridArea.DrawingsView, IndicatorPanelGridArea, newViewModel.PanelContext, OnlyVerticalLineFilter.Instance);
		    // Both resize controllers take a getter for the separator colour instead of a value,
		    // so later binding updates to SeparatorViewColor reach them.
		    _panelZoomController = new PanelZoomController(this, SeparatorView.NotNull(), () => SeparatorViewColor, YAxis, newViewModel);
		    _panelResizingGestureRecognizerHandler = new PanelResizeWithDragGestureController(this,
				SeparatorView.NotNull(),
		        () => SeparatorViewColor,
                newViewModel,
		        SeparatorResizeArea.NotNull(),
		        ResizeArea.NotNull());
		}

		/// <summary>
		/// Each field is disposed only if set and then nulled. Calling this before any creation, or
		/// twice in a row, does no further work.
		/// </summary>
		protected override void DisposeControllersIfNeeded()
		{
            _privateCancellationToken?.Cancel();
			_privateCancellationToken = null;

			_scrollController?.Dispose();
			_scrollController = null;

			_scaleToFitOnDoubleTapController?.Dispose();
			_scaleToFitOnDoubleTapController = null;

			_crosshairPanelController?.Dispose();
			_crosshairPanelController = null;

			_autoScaleController?.Dispose();
			_autoScaleController = null;

			_zoomController?.Dispose();
			_zoomController = null;

			_drawingsController?.Dispose();
			_drawingsController = null;

            _panelZoomController?.Dispose();
			_panelZoomController = null;

			_panelResizingGestureRecognizerHandler?.Dispose();
			_panelResizingGestureRecognizerHandler = null;
        }

		/// <summary>
		/// Only forwards to the base class; controller teardown happens in
		/// DisposeControllersIfNeeded.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
