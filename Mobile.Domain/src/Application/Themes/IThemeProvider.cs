using System;

namespace Mobile.Domain.Application.Themes
{
    public interface IThemeProvider
    {
        Theme MainThreadTheme { get; }

        Theme UIThreadTheme { get; }

        event Action MainThreadThemeChanged;

        /// <summary>Like MainThreadThemeChanged, but not raised while an iOS app is in the background.</summary>
        event Action MainThreadThemeChangedExceptIOSAppIsInBackground;

        event Action UIThreadThemeChanged;
    }
}
