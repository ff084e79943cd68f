/*
 * Builds the view model for one row of the standard palette.
 */
using Mobile.ViewModels.Dialogs.ColorPicker.Standard.Palette;

namespace Mobile.ViewModels.Controls.ColorPicker.Standard.Row
{
    public interface IStandardColorPickerRowViewModelFactory
    {
        IStandardColorPickerRowViewModel Create(IColorPaletteRow row);
    }
}
