using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Domain.Application.Themes;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
    /// <summary>
    /// The layer over the main panel that shows the anchors (the handles) of the drawings, in the
    /// chart's theme; it takes the same rendering models as the drawings layer.
    /// </summary>
    [Register("mirinex.DrawingsAnchorView")]
    public class DrawingsAnchorView : DrawingsLayerView
    {
        private Theme _chartTheme;

        public DrawingsAnchorView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IPanelViewModel PanelViewModel { get; set; }

        public Theme ChartTheme
        {
            get => _chartTheme;
            set
            {
                _chartTheme = value;
                Invalidate();
            }
        }
    }
}
