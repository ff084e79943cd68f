using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Chart;

namespace Mobile.Droid.miriNex.Views.Chart.Axes
{
    /// <summary>The time axis under the main panel; its labels follow the zoom (bar width and spacing).</summary>
    [Register("mirinex.XAxis")]
    public class XAxis : AxisView
    {
        private IZoomParameters _zoomParameters;

        public XAxis(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IZoomParameters ZoomParameters
        {
            get => _zoomParameters;
            set => Set(ref _zoomParameters, value);
        }
    }
}
