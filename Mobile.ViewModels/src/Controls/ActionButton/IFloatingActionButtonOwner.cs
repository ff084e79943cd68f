/*
 * Change-notifying owner of a floating action button command.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Controls.ActionButton
{
	public interface IFloatingActionButtonOwner : INotifyPropertyChanged
	{
		IActionButtonCommand FloatingActionButtonCommand { get; }
	}
}
