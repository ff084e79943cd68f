/*
 * An Android-specific standard color picker page contract that adds no members.
 */
using Mobile.ViewModels.Dialogs.ColorPicker.Standard;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public interface IDroidStandardColorPickerPageViewModel : IStandardColorPickerPageViewModel
    {
    }
}
