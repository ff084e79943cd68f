using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Help
{
    /// <summary>The help button of the copy and automate screens; a tap anywhere on it counts.</summary>
    [Register("mirinex.CopyHelpButtonView")]
    public class CopyHelpButtonView : FrameLayout
    {
        public CopyHelpButtonView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public View ClickArea => this;
    }
}
