using Mobile.Infrastructure.Configuration;

namespace Mobile.Droid.Infrastructure.Services.Culture
{
  /// <summary>
  /// The language of the device's default locale, e.g. "en".
  /// </summary>
  public class DroidDetectOSLanguageService : IDetectOSLanguageService
  {
    public string Get2LettersISOLanguageName() => Java.Util.Locale.Default.Language;
  }
}
