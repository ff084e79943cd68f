// Stand-in for the Android API: Android.Views.InputMethods.InputMethodManager. The host has no on-screen
// keyboard; typed input goes to the focused field, and showing or hiding the keyboard changes the window's visible
// frame (see ViewTreeObserver.cs).
namespace Android.Views.InputMethods
{
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2
    }

    [System.Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2
    }

    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>Asks for the keyboard for the view; true when the view can take input.</summary>
        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            if (view == null || !view.Enabled)
            {
                return false;
            }

            SoftKeyboard.SetShown(true);
            return true;
        }

        /// <summary>Hides the keyboard of the window the token names; true when it was shown.</summary>
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) =>
            windowToken != null && SoftKeyboard.SetShown(false);
    }
}
