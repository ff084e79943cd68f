/*
 * Creates a swatch view model for a given color.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    public interface IColorViewModelFactory
    {
        IColorViewModel Create(in Argb argb);
    }
}
