/*
 * Confirms a position change in a dialog built from a title and a message format string, and
 * returns the answer as a bool.
 */
using System.Threading.Tasks;
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Dialogs.ChangePositionConfirmationDialog
{
	public interface IChangePositionConfirmationDialogService
	{
		Task<bool> ShowDialogAsync(IPosition position, string title, string messageStringFormat);
	}
}
