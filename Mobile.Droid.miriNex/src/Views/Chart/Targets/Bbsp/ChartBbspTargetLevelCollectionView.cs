/*
 * Registered under a Java name so that layouts can declare it. Drawing the levels is left to
 * ChartItemsView, typed here to the BBSP level view models.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp
{
    /// <summary>The BBSP target levels drawn on the main panel.</summary>
    [Register("mirinex.ChartBbspTargetLevelCollectionView")]
    public class ChartBbspTargetLevelCollectionView : ChartItemsView<IBbspLevelViewModel>
    {
        public ChartBbspTargetLevelCollectionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
