/*
 * Shows a color palette for an owner; the default color may be null.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Dialogs.ColorPicker
{
	public interface IColorSelectionService
	{
		void ShowColorPalette(IColorOwner colorHolder, Argb? defaultColor);
	}
}
