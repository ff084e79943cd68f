/*
 * Shows this panel's crosshair readout only while its view model is active. Setting DataContext
 * raises the binding context's change event. That handler moves the Activated and Deactivated
 * subscriptions from the old view model to the new one, then recomputes visibility from IsActive.
 * Each later Activated or Deactivated event recomputes it again.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.ViewModels.Chart.Crosshair.Tool;

namespace Mobile.Droid.miriNex.Views.Chart.Crosshair
{
    /// <summary>
    /// The crosshair's readout over a panel (price, and on the main panel also date and time): shown
    /// while the crosshair tool of its view model is active.
    /// </summary>
    [Register("mirinex.CrosshairToolPanelView")]
    public class CrosshairToolPanelView : FrameLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// The view model currently subscribed to, kept so its handlers can be removed when
        /// DataContext changes.
        /// </summary>
        private ICrosshairToolPanelViewModel _viewModel;
        private bool _showDateTimeLabel;

        public CrosshairToolPanelView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The handler is attached as the binding context is created, so every later
            // DataContext assignment reaches OnDataContextChanged. Starting Gone keeps the readout
            // hidden until a view model reports it is active.
            BindingContext = new MvxBindingContext();
            BindingContext.DataContextChanged += OnDataContextChanged;
            Visibility = ViewStates.Gone;
        }

        public IMvxBindingContext BindingContext { get; }

        public ICrosshairToolPanelViewModel DataContext
        {
            get => (ICrosshairToolPanelViewModel)BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public bool ShowDateTimeLabel
        {
            get => _showDateTimeLabel;
            set
            {
                _showDateTimeLabel = value;
                Invalidate();
            }
        }

        private void OnDataContextChanged(object sender, EventArgs e)
        {
            if (_viewModel != null)
            {
                _viewModel.Activated -= UpdateVisibility;
                _viewModel.Deactivated -= UpdateVisibility;
            }

            _viewModel = DataContext;
            if (_viewModel != null)
            {
                _viewModel.Activated += UpdateVisibility;
                _viewModel.Deactivated += UpdateVisibility;
            }

            UpdateVisibility();
        }

        /// <summary>
        /// A null view model counts as inactive, so clearing DataContext hides the view.
        /// </summary>
        private void UpdateVisibility() => Visibility = _viewModel?.IsActive == true ? ViewStates.Visible : ViewStates.Gone;
    }
}
