/*
 * Shows a drawing type chooser and returns the picked type wrapped in a DialogResult.
 */
using System.Threading.Tasks;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Dialogs.SelectDrawingTypeDialog
{
	public interface ISelectDrawingTypeDialogService
	{
		Task<DialogResult<DrawingType>> Show();
	}
}
