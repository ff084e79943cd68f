/*
 * Compares a user-selected language with the app's language, or with the main activity's layout
 * direction.
 */
namespace Mobile.Droid.Infrastructure.Services.Culture
{
  public interface IPhoneCultureService
  {
    bool CheckIfAppHasDifferentLanguageInUIThread(string userSelectedLanguage);

    bool CheckIfMainActivityHasDifferentLanguageDirectionInMainThread(string userSelectedLanguage);
  }
}
