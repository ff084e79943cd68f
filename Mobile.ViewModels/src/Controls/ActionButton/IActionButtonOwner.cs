/*
 * Change-notifying owner of one action button command.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Controls.ActionButton
{
	public interface IActionButtonOwner : INotifyPropertyChanged
	{
		IActionButtonCommand ActionButtonCommand { get; }
	}
}
