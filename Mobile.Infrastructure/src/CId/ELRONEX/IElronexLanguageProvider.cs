/*
 * Supplies the current language as a string, through a try-named method.
 */
namespace Mobile.Infrastructure.CId.ELRONEX
{
	public interface IElronexLanguageProvider
	{
		string TryGetCurrentLanguage();
	}
}
