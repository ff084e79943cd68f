/*
 * Puts focus on a view and asks the input method manager to show the soft keyboard for it.
 */
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class KeyboardExtensions
    {
        /// <summary>Focuses the field and opens the keyboard for it.</summary>
        public static void SetFocusAndShowKeyboard(this View view)
        {
            // A view that refuses focus gets no keyboard.
            if (!view.RequestFocus())
            {
                return;
            }

            var inputMethodManager = (InputMethodManager)view.Context?.GetSystemService(Context.InputMethodService);
            // With no context or no input method service, the call quietly does nothing.
            inputMethodManager?.ShowSoftInput(view, ShowFlags.Implicit);
        }
    }
}
