/*
 * One language choice: culture name, display name and whether it is selected.
 */
namespace Mobile.ViewModels.Settings.Language
{
	public interface ILanguageViewModel
	{
		string CultureName { get; }
		string DisplayName { get; }
		bool IsSelected { get; }
	}
}
