/*
 * Palette of five rows of five colors, plus a flattened read-only list of colors.
 */
using System.Collections.Generic;
using Core.Tools.System;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Standard.Palette
{
	public interface IColorPalette
	{
		IColorPaletteRow Row1 { get; }
		IColorPaletteRow Row2 { get; }
		IColorPaletteRow Row3 { get; }
		IColorPaletteRow Row4 { get; }
		IColorPaletteRow Row5 { get; }

		IReadOnlyList<Argb> ColorsFlattened { get; }
	}
}
