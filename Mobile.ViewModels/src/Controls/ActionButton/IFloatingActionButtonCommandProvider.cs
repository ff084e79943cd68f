/*
 * Provides the current action button command and an event for when it changes.
 */
using System;

namespace Mobile.ViewModels.Controls.ActionButton
{
	public interface IFloatingActionButtonCommandProvider
	{
		IActionButtonCommand ActionButtonCommand { get; }
		event Action CommandChanged;
	}
}
