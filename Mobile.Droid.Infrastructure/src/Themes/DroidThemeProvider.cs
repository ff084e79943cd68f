using System;
using Mobile.Domain.Application.Themes;

namespace Mobile.Droid.Infrastructure.Themes
{
  /// <summary>
  /// The Android app has one theme, AppTheme (a dark Material theme, see the app's styles), so the theme is Dark on
  /// both threads and never changes.
  /// </summary>
  public class DroidThemeProvider : IThemeProvider
  {
    public Theme MainThreadTheme => Theme.Dark;

    public Theme UIThreadTheme => Theme.Dark;

    public event Action MainThreadThemeChanged { add { } remove { } }

    public event Action MainThreadThemeChangedExceptIOSAppIsInBackground { add { } remove { } }

    public event Action UIThreadThemeChanged { add { } remove { } }
  }
}
