/*
 * An Android-specific custom color picker page contract that adds no members.
 */
using Mobile.ViewModels.Dialogs.ColorPicker.Custom;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public interface IDroidCustomColorPickerPageViewModel : ICustomColorPickerPageViewModel
    {
    }
}
