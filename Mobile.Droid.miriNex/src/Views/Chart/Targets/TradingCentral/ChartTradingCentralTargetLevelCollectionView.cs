/*
 * Registered under a Java name so that layouts can declare it. Drawing is left entirely to
 * ChartItemsView, typed here to the wrapper view models of these target levels.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral
{
    /// <summary>The Trading Central target levels drawn on the main panel.</summary>
    [Register("mirinex.ChartTradingCentralTargetLevelCollectionView")]
    public class ChartTradingCentralTargetLevelCollectionView : ChartItemsView<ITradingCentralLevelWrapperViewModel>
    {
        public ChartTradingCentralTargetLevelCollectionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
