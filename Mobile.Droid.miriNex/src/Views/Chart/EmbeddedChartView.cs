/*
 * Shows the main chart panel of an embedded chart, plus a warning strip when the chart data is
 * invalid, and binds both to a chart view model. Prebind hands the main panel its view model at
 * once and asks for the remaining bindings to be applied later. A SizeController is built from the
 * view model's size provider once the view model reports itself initialized. It is disposed when
 * the layout detaches from the window. Size changes are reported through the SizeChanged event and
 * through the IViewWithSize members, which pass on the Android width and height.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Tools.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Panels;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart
{
    [Register("mirinex.EmbeddedChartView")]
    public class EmbeddedChartView : ChartViewWithInnerControllers<EmbeddedChartView, IChartViewModel>, IViewWithSize
    {
        #region Constructor

        public EmbeddedChartView(Context context) : base(context)
        {
        }

        public EmbeddedChartView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        #endregion

        #region Bindings

        protected override int LayoutId => Resource.Layout.v_embedded_chart;

        public event Action SizeChanged;

        public override BindMode Prebind(IChartViewModel viewModel)
        {
            base.Prebind(viewModel);

            // The main panel gets its data context directly, before the delayed bindings run, so
            // it has a view model before BindDataContext below takes effect.
            MainPanelView.DataContext = viewModel.PanelsCollectionViewModel.MainPanelViewModel;

            // The bindings follow, delayed.
            return BindMode.Delayed;
        }

        protected override void CreateBindings(BindingDescriptionSet<EmbeddedChartView, IChartViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindDataContext(MainPanelView, vm => vm.PanelsCollectionViewModel.MainPanelViewModel);

            bindingSet.BindVisibility(InvalidDataWarning, vm => vm.HasInvalidDataError);

            bindingSet
                .BindBackgroundToArgb(
                    InvalidDataWarning,
                    vm => vm.ColorsViewModel.Configuration.Background);
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            base.OnLayoutDetachedFromWindow();
            DisposeControllersIfNeeded();
        }

        #endregion

        #region Controllers

        protected override void CreateControllersIfPossible(IChartViewModel newViewModel)
        {
            // For a null or uninitialized view model nothing is created, and _sizeController keeps
            // whatever it held.
            if (newViewModel == null || !newViewModel.Initialized)
                return;

            _sizeController = new SizeController(this, newViewModel.SizeProvider);
        }     

        protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
        {
            base.OnSizeChanged(width, height, oldWidth, oldHeight);

            // Fires after the base handling, so listeners reading Width and Height through
            // IViewWithSize see the new size.
            SizeChanged.Raise();
        }

        protected override void DisposeControllersIfNeeded()
        {
            _sizeController?.Dispose();
            // Nulling after Dispose lets a repeated call pass through the null-conditional without
            // disposing twice.
            _sizeController = null;
        }

        protected override void Localize()
        {
            base.Localize();

            InvalidDataTextView.Text = MobileStrings.ChartViewModel_InvalidChartDataMessage;
        }

        private MainPanelView MainPanelView => FindViewById<MainPanelView>(Resource.Id.barChartPanelView);
        private TextView InvalidDataTextView => FindViewById<TextView>(Resource.Id.tv_text);

        private LinearLayout InvalidDataWarning => FindViewById<LinearLayout>(Resource.Id.ll_invalidDataWarning);

        private SizeController _sizeController;

        #endregion

        #region Interface Implementation

        int IViewWithSize.Width => Width;

        int IViewWithSize.Height => Height;

        #endregion
    }
}
