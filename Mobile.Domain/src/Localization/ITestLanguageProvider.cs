/*
 * Supplies the language used for testing.
 */
namespace Mobile.Domain.Localization
{
    public interface ITestLanguageProvider
    {
        ILanguage TestLanguage { get; }
    }
}
