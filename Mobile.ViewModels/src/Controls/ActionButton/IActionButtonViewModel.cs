/*
 * Bottom menu item with a visibility flag, its change event and an optional button type.
 */
using System;
using Mobile.ViewModels.Apps.BottomMenu;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.ActionButton
{
	public interface IActionButtonViewModel : IBottomMenuItemViewModel
	{
		bool IsVisible { get; }
		ActionButtonType? ButtonType { get; }
		event Action IsVisibleChanged;
	}
}
