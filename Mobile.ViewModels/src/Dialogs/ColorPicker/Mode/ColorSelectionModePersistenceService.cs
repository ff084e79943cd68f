/*
 * Remembers the last color picker mode by reading and writing LastMode straight through to the
 * injected memento. This class holds no copy of the value, so the memento is the only store.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Mode
{
    [Export(typeof(IColorSelectionModePersistenceService))]
    public class ColorSelectionModePersistenceService : IColorSelectionModePersistenceService
    {
        private readonly ColorSelectionModePersistenceServiceMemento _memento;

        public ColorSelectionModePersistenceService(ColorSelectionModePersistenceServiceMemento memento)
        {
            _memento = memento;
        }

        public ColorSelectionMode LastMode
        {
            get => _memento.LastMode;
            set => _memento.LastMode = value;
        }
    }
}
