using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Chart.Axes.Y
{
    /// <summary>The price (value) axis on the right of a panel; its labels have ScalePrecision decimals.</summary>
    [Register("mirinex.YAxis")]
    public class YAxis : AxisView
    {
        private int _scalePrecision;

        public YAxis(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ScalePrecision
        {
            get => _scalePrecision;
            set => Set(ref _scalePrecision, value);
        }
    }
}
