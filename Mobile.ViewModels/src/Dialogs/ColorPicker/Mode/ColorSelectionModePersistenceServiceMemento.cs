/*
 * A root memento holding the last color picker mode, plus a class map that stores it under the
 * property's own name. EnumToIntConverter converts the value between the enum and an integer.
 */
using Core.Mapper.Configuration;
using Core.Mapper.Converters;
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Mode
{
    public class ColorSelectionModePersistenceServiceMemento : IRootMemento
    {
        public ColorSelectionMode LastMode { get; set; }
    }

    public class ColorSelectionModePersistenceServiceMementoMap : ClassMap<ColorSelectionModePersistenceServiceMemento>
    {
        public ColorSelectionModePersistenceServiceMementoMap()
        {
            Map(nameof(ColorSelectionModePersistenceServiceMemento.LastMode), memento => memento.LastMode, (memento, mode) => memento.LastMode = mode)
                .UseTypeConverter<EnumToIntConverter<ColorSelectionMode>>();
        }
    }
}
