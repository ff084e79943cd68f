/*
 * Maps a system language string to its Elronex counterpart, through a try-named method.
 */
namespace Mobile.Infrastructure.CId.ELRONEX
{ 
	public interface IElronexLanguageTranslator
	{
		string TryTranslate(string systemLanguage);
	}
}
