/*
 * Holds the optional color a color picker starts with; it is null when none is given.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    public class ColorPickerViewModelParameters
    {
        public Argb? CurrentColor { get; set; }
    }
}
