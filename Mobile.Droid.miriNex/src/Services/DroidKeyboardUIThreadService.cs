/*
 * Watches the global layouts of the main activity's decor view and infers the keyboard from how
 * much of the screen the visible frame leaves out. The provider's Changed event moves the layout
 * listener to each new activity. Each layout compares the measured state with the last one, so
 * only transitions raise events. HideKeyboard works on its own, through the input method manager.
 */
using System;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Views.InputMethods;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Infrastructure.Services;
using Mobile.ViewModels.Services;

namespace Mobile.Droid.miriNex.Services
{
    /// <summary>
    /// The soft keyboard of the main activity's window. It counts as shown while it hides more than
    /// 15% of the screen from the window's visible frame; show and hide are raised on changes only,
    /// with the keyboard's height in pixels.
    /// </summary>
    public class DroidKeyboardUIThreadService : IKeyboardUIThreadEventsSource, IHideKeyboardUIThreadService
    {
        private const float MinKeyboardHeightRatio = 0.15f;
        private readonly IUIThreadMainActivityProvider _mainActivityProvider;
        /// <summary>
        /// Kept so the listener can be removed from the previous activity's observer.
        /// </summary>
        private ViewTreeObserver _viewTreeObserver;
        /// <summary>
        /// Starts false, so a first layout without a keyboard raises nothing.
        /// </summary>
        private bool _isKeyboardShown;

        public DroidKeyboardUIThreadService(IUIThreadMainActivityProvider mainActivityProvider, IUIThreadDispatcher uiThreadDispatcher)
        {
            _mainActivityProvider = mainActivityProvider;
            // The activity is followed on the UI thread, whatever thread creates this service.
            _ = uiThreadDispatcher.ExecuteAsync(() =>
                {
                    _mainActivityProvider.Changed += OnMainActivityChanged;
                    // Called once straight away, so an activity that is already current is watched
                    // without waiting for a change.
                    OnMainActivityChanged();
                },
                DispatcherPriority.Normal,
                CancellationToken.None);
        }

        public event Action<float> KeyboardWillShowWithHeight;

        public event Action KeyboardWillHide;

        public void HideKeyboard()
        {
            // Callers must be on the UI thread. With no main activity, the call does nothing.
            ThreadAssert.IsUI();

            var activity = _mainActivityProvider.MainActivity;
            if (activity == null)
            {
                return;
            }

            var inputMethodManager = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
            // The decor view's window token stands for the whole window, whichever field has
            // focus.
            inputMethodManager?.HideSoftInputFromWindow(activity.Window.DecorView.WindowToken, HideSoftInputFlags.None);
        }

        private void OnMainActivityChanged()
        {
            if (_viewTreeObserver != null)
            {
                // Removing the listener first leaves exactly one subscription after each activity
                // change.
                _viewTreeObserver.GlobalLayout -= OnGlobalLayout;
            }

            _viewTreeObserver = _mainActivityProvider.MainActivity?.Window.DecorView.ViewTreeObserver;
            if (_viewTreeObserver != null)
            {
                _viewTreeObserver.GlobalLayout += OnGlobalLayout;
            }
        }

        private void OnGlobalLayout(object sender, EventArgs e)
        {
            var activity = _mainActivityProvider.MainActivity;
            if (activity == null)
            {
                return;
            }

            var visibleFrame = new Rect();
            activity.Window.DecorView.GetWindowVisibleDisplayFrame(visibleFrame);
            var screenHeight = activity.Resources.DisplayMetrics.HeightPixels;
            // Trace: on a 2000 px screen, a frame ending at 1200 gives 800, which exceeds 300, so
            // the keyboard counts as shown with height 800. A frame ending at 1900 gives 100, so
            // it counts as hidden.
            var keyboardHeight = screenHeight - visibleFrame.Bottom;
            var isKeyboardShown = keyboardHeight > screenHeight * MinKeyboardHeightRatio;
            // Layouts that keep the same state raise nothing, even when the height changes.
            if (isKeyboardShown == _isKeyboardShown)
            {
                return;
            }

            _isKeyboardShown = isKeyboardShown;
            if (isKeyboardShown)
            {
                KeyboardWillShowWithHeight.Raise((float)keyboardHeight);
            }
            else
            {
                KeyboardWillHide.Raise();
            }
        }
    }
}
