using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart.Axes
{
    /// <summary>
    /// An axis beside a panel's grid area: labels in LabelForeground along a separator line in
    /// SeparatorStroke, for the panel the view model describes. Any change redraws it.
    /// </summary>
    public abstract class AxisView : View
    {
        private Color _separatorStroke;
        private Color _labelForeground;
        private IPanelViewModel _panelViewModel;

        protected AxisView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Color SeparatorStroke
        {
            get => _separatorStroke;
            set => Set(ref _separatorStroke, value);
        }

        public Color LabelForeground
        {
            get => _labelForeground;
            set => Set(ref _labelForeground, value);
        }

        public IPanelViewModel PanelViewModel
        {
            get => _panelViewModel;
            set => Set(ref _panelViewModel, value);
        }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Invalidate();
        }
    }
}
