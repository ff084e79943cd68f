/*
 * One palette row holding exactly five Argb colors.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Standard.Palette
{
	public interface IColorPaletteRow
	{
		Argb Color1 { get; }
		Argb Color2 { get; }
		Argb Color3 { get; }
		Argb Color4 { get; }
		Argb Color5 { get; }
	}
}
