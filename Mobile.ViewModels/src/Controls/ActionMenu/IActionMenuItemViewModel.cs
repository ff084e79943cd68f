/*
 * Action menu item view model: caption, subtitle, a bindable command, and a visibility flag with
 * its change event.
 */
using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.ActionMenu
{
	public interface IActionMenuItemViewModel : IViewModel
	{
		string Caption { get; }
		string Subtitle { get; }
		Core.Binding.Core.IMobileCommand Command { get; }
		bool IsVisible { get; }
		event Action IsVisibleChanged;
	}
}
