/*
 * Opens the standard palette for an owner, with an optional default color.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Standard
{
	public interface IStandardColorSelectionService
	{
		void ShowColorPalette(IColorOwner colorHolder, Argb? defaultColor);
	}
}
