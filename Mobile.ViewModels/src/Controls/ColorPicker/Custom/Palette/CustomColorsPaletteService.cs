using System.Collections.Generic;
using System.Linq;
using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Palette
{
    /// <summary>
    /// Colors picked with the custom picker, most recent first; a color picked again moves to the
    /// front and the oldest drops out past the limit.
    /// </summary>
    public class CustomColorsPaletteService : ICustomColorsPaletteService
    {
        private const int MaxColors = 10;
        private readonly CustomColorsPaletteServiceMemento _memento;

        public CustomColorsPaletteService(CustomColorsPaletteServiceMemento memento)
        {
            _memento = memento;
        }

        public IReadOnlyList<Argb> Colors => (_memento.Colors ?? new List<long>()).Select(Argb.FromArgbHex).ToList();

        public void AddColor(Argb argb)
        {
            var value = ((long)argb.A << 24) | ((long)argb.R << 16) | ((long)argb.G << 8) | argb.B;
            var colors = _memento.Colors ?? new List<long>();
            colors.Remove(value);
            colors.Insert(0, value);
            if (colors.Count > MaxColors)
            {
                colors.RemoveRange(MaxColors, colors.Count - MaxColors);
            }

            _memento.Colors = colors;
        }
    }
}
