/*
 * Custom palette store that lists the saved colors and adds new ones.
 */
using System.Collections.Generic;
using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Palette
{
    public interface ICustomColorsPaletteService
    {
        IReadOnlyList<Argb> Colors { get; }

        void AddColor(Argb argb);
    }
}
