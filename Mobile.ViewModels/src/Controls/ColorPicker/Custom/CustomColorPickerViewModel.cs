/*
 * Custom color picker that builds one color area view model from the incoming color and, on
 * request, adds that area's current color to the stored custom palette. The area model is created
 * first from the initial color and then wrapped by its view model. This class owns that view model
 * and disposes it.
 */
using Core.Tools.System;
using Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Palette;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom
{
    public class CustomColorPickerViewModel : ICustomColorPickerViewModel
    {
        private readonly ICustomColorsPaletteService _customColorsPaletteService;

        public CustomColorPickerViewModel(ColorPickerViewModelParameters parameters, IColorAreaFactory colorAreaFactory,
            IColorAreaViewModelFactory colorAreaViewModelFactory, ICustomColorsPaletteService customColorsPaletteService)
        {
            _customColorsPaletteService = customColorsPaletteService;
            // Without a current color the picker starts on opaque white.
            var initialArgb = parameters?.CurrentColor ?? Argb.From(255, 255, 255, 255);
            ColorAreaViewModel = colorAreaViewModelFactory.Create(colorAreaFactory.Create(initialArgb));
        }

        public IColorAreaViewModel ColorAreaViewModel { get; }

        public void PersistPalette()
        {
            // Stores whatever the area's CurrentArgb is at call time. Nothing reaches the palette
            // unless this is called.
            _customColorsPaletteService.AddColor(ColorAreaViewModel.CurrentArgb);
        }

        public void Dispose()
        {
            ColorAreaViewModel.Dispose();
        }
    }
}
