/*
 * Shows the first-account dialog and awaits its result; HideDialog closes it.
 */
using System.Threading.Tasks;

namespace Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog
{
    public interface ICreateFirstAccountInBrowserDialogService
	{
		Task<CreateFirstAccountInBrowserDialogResult> ShowDialog();
		void HideDialog();
	}
}
