/*
 * Returns the operating system language as a two-letter ISO language name.
 */
namespace Mobile.Infrastructure.Configuration
{
	public interface IDetectOSLanguageService
	{
		string Get2LettersISOLanguageName();
	}
}
