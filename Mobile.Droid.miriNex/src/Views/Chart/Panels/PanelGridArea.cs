using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Chart.Scroll;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart.Panels
{
    /// <summary>
    /// The area of a panel the series are drawn in: it takes the touches for scrolling, zoom and the
    /// crosshair, reports its size to the controllers and holds the layer the drawings are drawn in.
    /// It is redrawn when its panel view model changes or asks for a redraw.
    /// </summary>
    public abstract class PanelGridArea<TViewModel> : FrameLayout, IGridArea, IViewWithSize, IMvxBindingContextOwner
        where TViewModel : class, IPanelViewModel
    {
        private TViewModel _viewModel;

        protected PanelGridArea(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            EdgeEffect = new ChartEdgeEffect(this);
            DrawingsLayer = new DrawingsLayerView(context);
            AddView(DrawingsLayer, new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
            BindingContext = new MvxBindingContext();
            BindingContext.DataContextChanged += (sender, args) => OnViewModelChanged(DataContext);
        }

        public event Action SizeChanged;

        public IMvxBindingContext BindingContext { get; }

        public TViewModel DataContext
        {
            get => (TViewModel)BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public ChartEdgeEffect EdgeEffect { get; }

        public IDrawingsView DrawingsView => DrawingsLayer;

        private DrawingsLayerView DrawingsLayer { get; }

        private void OnViewModelChanged(TViewModel viewModel)
        {
            if (_viewModel != null)
            {
                _viewModel.RedrawRequired -= Invalidate;
            }

            _viewModel = viewModel;
            if (_viewModel != null)
            {
                _viewModel.RedrawRequired += Invalidate;
            }

            Invalidate();
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            SizeChanged?.Invoke();
        }

        protected override void OnDetachedFromWindow()
        {
            OnViewModelChanged(null);
            base.OnDetachedFromWindow();
        }
    }
}
