using System;
using Android.Views;
using Core.Tools.System;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.Panels.Resizing
{
    /// <summary>
    /// Shows the separator above a panel as pressed while a gesture changes the panel, and gives it
    /// its current colour back when the gesture ends.
    /// </summary>
    public sealed class SeparatorHighlight
    {
        private const float PressedAlpha = 0.5f;
        private readonly View _separator;
        private readonly Func<Argb> _separatorColor;

        public SeparatorHighlight(View separator, Func<Argb> separatorColor)
        {
            _separator = separator;
            _separatorColor = separatorColor;
        }

        public void Press() => _separator.Alpha = PressedAlpha;

        public void Release()
        {
            _separator.Alpha = 1f;
            _separator.SetBackgroundColor(_separatorColor().ToAndroidColor());
        }
    }
}
