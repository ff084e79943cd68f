/*
 * Registered under a Java name so that layouts can declare it. All behaviour comes from
 * PanelGridArea, typed here to the indicator panel's view model.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.Droid.miriNex.Views.Chart.Panels
{
    /// <summary>The grid area of an indicator panel.</summary>
    [Register("mirinex.IndicatorPanelGridArea")]
    public class IndicatorPanelGridArea : PanelGridArea<IIndicatorPanelViewModel>
    {
        public IndicatorPanelGridArea(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
