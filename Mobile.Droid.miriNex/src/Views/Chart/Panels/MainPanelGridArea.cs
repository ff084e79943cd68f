/*
 * Registered under a Java name so that layouts can declare it. All behaviour comes from
 * PanelGridArea, typed here to the main panel's view model.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart.Panels
{
    /// <summary>The grid area of the main (price) panel.</summary>
    [Register("mirinex.MainPanelGridArea")]
    public class MainPanelGridArea : PanelGridArea<IMainPanelViewModel>
    {
        public MainPanelGridArea(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
