// Stand-in for the Android API: Android.Views.InputMethods.InputMethodManager. The host has no on-screen
// keyboard; typed input goes to the focused field.
namespace Android.Views.InputMethods
{
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2
    }

    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>Asks for the keyboard for the view; true when the view can take input.</summary>
        public bool ShowSoftInput(View view, ShowFlags flags) => view != null && view.Enabled;
    }
}
