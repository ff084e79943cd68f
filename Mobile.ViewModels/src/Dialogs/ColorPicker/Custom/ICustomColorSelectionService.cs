/*
 * Opens the custom color palette for an owner, with an optional default color.
 */
using Core.Tools.System;
using Mobile.ViewModels.Dialogs.ColorPicker;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Custom
{
	public interface ICustomColorSelectionService
	{
		void ShowColorPalette(IColorOwner colorHolder, Argb? defaultColor);
	}
}
