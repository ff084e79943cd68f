/*
 * Stores the last used color picker mode as a read-write property.
 */
namespace Mobile.ViewModels.Dialogs.ColorPicker.Mode
{
	public interface IColorSelectionModePersistenceService
    {
	    ColorSelectionMode LastMode { get; set; }
    }
}
