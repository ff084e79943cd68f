/*
 * Builds the standard picker from the palette's five rows and flattens their swatches into one
 * array for selection handling. Each swatch starts selected when its color equals the current
 * color from the parameters. Each swatch also reports its own WasSelected, and the handler then
 * clears every other swatch. GetSelectedColor returns the first selected color, or null when none
 * is selected.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Core.Tools.System;
using Mobile.ViewModels.Controls.ColorPicker.Standard.Row;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard.Palette;

namespace Mobile.ViewModels.Controls.ColorPicker.Standard
{
    /// <summary>
    /// The palette as rows of colors; one color at most is selected, starting with the current one.
    /// </summary>
    public class StandardColorPickerViewModel : IStandardColorPickerViewModel
    {
        private readonly IColorViewModel[] _colors;

        public StandardColorPickerViewModel(ColorPickerViewModelParameters parameters, IStandardColorPaletteProvider paletteProvider,
            IStandardColorPickerRowViewModelFactory rowViewModelFactory)
        {
            var palette = paletteProvider.GetColorPalette();
            Rows = new[] { palette.Row1, palette.Row2, palette.Row3, palette.Row4, palette.Row5 }.Select(rowViewModelFactory.Create).ToArray();
            _colors = Rows.SelectMany(row => row.Colors).ToArray();

            foreach (var color in _colors)
            {
                // Null parameters or a null current color leave every swatch unselected. If the
                // palette holds that color twice, both swatches start selected until the next
                // pick.
                color.IsSelected = parameters?.CurrentColor != null && color.Argb.Equals(parameters.CurrentColor.Value);
                color.WasSelected += OnColorSelected;
            }
        }

        public IReadOnlyList<IStandardColorPickerRowViewModel> Rows { get; }

        public Argb? GetSelectedColor()
        {
            return _colors.FirstOrDefault(color => color.IsSelected)?.Argb;
        }

        private void OnColorSelected(IColorViewModel selected)
        {
            foreach (var color in _colors)
            {
                // Swatches are compared by reference, so two swatches of the same color still end
                // with only the picked one selected.
                color.IsSelected = ReferenceEquals(color, selected);
            }
        }

        public void Dispose()
        {
            foreach (var color in _colors)
            {
                // Handlers are removed before the rows dispose their swatches.
                color.WasSelected -= OnColorSelected;
            }

            Rows.DisposeAll();
        }
    }
}
