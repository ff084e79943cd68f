/*
 * Supplies one fixed test Language, created with the provider and returned on every read.
 */
using Core.Container.Attributes;

namespace Mobile.Domain.Localization
{
	[Export(typeof(ITestLanguageProvider))]
	public class TestLanguageProvider : ITestLanguageProvider
	{
		public ILanguage TestLanguage { get; } = new Language("zz", "sah-RU", false);
	}
}
