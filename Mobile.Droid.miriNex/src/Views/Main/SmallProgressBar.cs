using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>The small indeterminate progress indicator of the app's screens.</summary>
    [Register("mirinex.SmallProgressBar")]
    public class SmallProgressBar : ProgressBar
    {
        public SmallProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
