using System;
using System.Globalization;
using Android.Views;
using Core.Tools.Threading.Asserts;
using AndroidApplication = Android.App.Application;

namespace Mobile.Droid.Infrastructure.Services.Culture
{
  /// <summary>
  /// Compares the user's language with the locale of the app's resources configuration, which
  /// the main activity shares. Languages are compared by their two-letter ISO code.
  /// </summary>
  public class DroidPhoneCultureService : IPhoneCultureService
  {
    public bool CheckIfAppHasDifferentLanguageInUIThread(string userSelectedLanguage)
    {
      ThreadAssert.IsUI();

      var appLanguage = AndroidApplication.Context.Resources.Configuration.Locale?.Language;
      return !string.Equals(appLanguage, new CultureInfo(userSelectedLanguage).TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase);
    }

    public bool CheckIfMainActivityHasDifferentLanguageDirectionInMainThread(string userSelectedLanguage)
    {
      var isActivityRightToLeft = AndroidApplication.Context.Resources.Configuration.LayoutDirection == LayoutDirection.Rtl;
      return isActivityRightToLeft != new CultureInfo(userSelectedLanguage).TextInfo.IsRightToLeft;
    }
  }
}
