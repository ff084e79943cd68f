/*
 * Supplies the standard color palette.
 */
namespace Mobile.ViewModels.Dialogs.ColorPicker.Standard.Palette
{
	public interface IStandardColorPaletteProvider
	{
		IColorPalette GetColorPalette();
	}
}
