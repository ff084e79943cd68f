/*
 * The two color picker kinds: standard and custom.
 */
namespace Mobile.ViewModels.Dialogs.ColorPicker.Mode
{
    public enum ColorSelectionMode
    {
        Standard,
        Custom
    }
}
