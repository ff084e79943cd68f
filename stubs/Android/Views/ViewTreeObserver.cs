// Stand-in for the Android API: Android.Views.ViewTreeObserver (the global layout event), Android.OS.IBinder (a
// window's token) and the soft keyboard the InputMethodManager shows: here there is one window, and a shown keyboard
// takes the lower part of the screen out of the window's visible frame.
using System;

namespace Android.Views
{
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        internal static ViewTreeObserver Window { get; } = new ViewTreeObserver();

        public bool IsAlive => true;

        public event EventHandler GlobalLayout;

        internal void DispatchOnGlobalLayout() => GlobalLayout?.Invoke(this, EventArgs.Empty);
    }

    internal static class SoftKeyboard
    {
        /// <summary>The keyboard's height in pixels while it is shown, else 0.</summary>
        public static int Height { get; private set; }

        public static bool SetShown(bool shown)
        {
            var height = shown ? Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels * 2 / 5 : 0;
            if (height == Height)
            {
                return false;
            }

            Height = height;
            ViewTreeObserver.Window.DispatchOnGlobalLayout();
            return true;
        }
    }

    internal sealed class WindowToken : Java.Lang.Object, Android.OS.IBinder
    {
        public static WindowToken Instance { get; } = new WindowToken();
    }
}

namespace Android.OS
{
    public interface IBinder : Android.Runtime.IJavaObject
    {
    }
}
