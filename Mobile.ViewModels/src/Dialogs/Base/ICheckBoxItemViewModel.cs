/*
 * Minimal checkable list item: a title and a settable checked state.
 */
namespace Mobile.ViewModels.Dialogs.Base
{
	public interface ICheckBoxItemViewModel
	{
		string Title { get; }
		bool IsChecked { get; set; }
	}
}
