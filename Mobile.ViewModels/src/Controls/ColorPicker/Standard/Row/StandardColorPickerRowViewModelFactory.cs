/*
 * Turns a palette row's five colors into a row view model through the color view model factory.
 * The row keeps the five view models in palette order and owns them, so disposing the row disposes
 * all of them.
 */
using System.Collections.Generic;
using Core.Tools.Extensions;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard.Palette;

namespace Mobile.ViewModels.Controls.ColorPicker.Standard.Row
{
    public class StandardColorPickerRowViewModelFactory : IStandardColorPickerRowViewModelFactory
    {
        private readonly IColorViewModelFactory _colorViewModelFactory;

        public StandardColorPickerRowViewModelFactory(IColorViewModelFactory colorViewModelFactory)
        {
            _colorViewModelFactory = colorViewModelFactory;
        }

        public IStandardColorPickerRowViewModel Create(IColorPaletteRow row)
        {
            // Always exactly five entries, Color1 through Color5 of the row, in that order.
            return new StandardColorPickerRowViewModel(new[]
            {
                _colorViewModelFactory.Create(row.Color1),
                _colorViewModelFactory.Create(row.Color2),
                _colorViewModelFactory.Create(row.Color3),
                _colorViewModelFactory.Create(row.Color4),
                _colorViewModelFactory.Create(row.Color5)
            });
        }

        private class StandardColorPickerRowViewModel : IStandardColorPickerRowViewModel
        {
            public StandardColorPickerRowViewModel(IReadOnlyList<IColorViewModel> colors)
            {
                Colors = colors;
            }

            public IReadOnlyList<IColorViewModel> Colors { get; }

            public void Dispose()
            {
                Colors.DisposeAll();
            }
        }
    }
}
