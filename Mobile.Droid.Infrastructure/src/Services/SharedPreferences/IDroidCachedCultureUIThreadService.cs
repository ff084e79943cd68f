/*
 * Cached app culture, with its language code, layout direction, whether a value is cached, and
 * whether it differs from the phone's culture. UpdateCulture changes it.
 */
namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
  public interface IDroidCachedCultureUIThreadService
  {
    string LanguageCode { get; }
    
    bool IsRightToLeftLayout { get; }
    
    bool HasValue { get; }

    bool IsPhoneCultureDiffersFromAppCulture { get; }
    
    void UpdateCulture(string cultureName);
  }
}
