using System.Collections.Generic;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale
{
    public interface IColorScale
    {
        /// <summary>
        /// Equal-width segments; together they cover scale positions 0..1.
        /// </summary>
        IReadOnlyList<ColorRange> ColorRanges { get; }
    }
}
