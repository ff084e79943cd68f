using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlist
{
    /// <summary>A watchlist row's small chart: a line through the symbol's close prices, coloured by its direction.</summary>
    [Register("mirinex.SparkChartView")]
    public class SparkChartView : View
    {
        private IReadOnlyList<double> _points;
        private SparkChartDirectionType _directionType;

        public SparkChartView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>The close prices the line goes through, the oldest first.</summary>
        public IReadOnlyList<double> Points
        {
            get => _points;
            set
            {
                _points = value;
                Invalidate();
            }
        }

        public SparkChartDirectionType DirectionType
        {
            get => _directionType;
            set
            {
                _directionType = value;
                Invalidate();
            }
        }
    }
}
