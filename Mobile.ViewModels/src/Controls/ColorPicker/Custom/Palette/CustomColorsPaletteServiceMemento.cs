/*
 * Persisted state of the custom color palette, together with its mapping. The memento holds colors
 * as long values. The map registers Colors as a collection by its property name, with a getter and
 * a setter that replaces the whole list.
 */
using System.Collections.Generic;
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Palette
{
    public class CustomColorsPaletteServiceMemento : IRootMemento
    {
        /// <summary>
        /// Colors as ARGB values, most recent first.
        /// </summary>
        public List<long> Colors { get; set; } = new List<long>();
    }

    public class CustomColorsPaletteServiceMementoMap : ClassMap<CustomColorsPaletteServiceMemento>
    {
        public CustomColorsPaletteServiceMementoMap()
        {
            MapAsCollection(nameof(CustomColorsPaletteServiceMemento.Colors), memento => memento.Colors, (memento, colors) => memento.Colors = colors);
        }
    }
}
