/*
 * A maintenance screen model that hides the action bar, supports navigation, and handles the back
 * button on Droid. It exposes hour, minute and second parts along with a message.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ActionBar;

namespace Mobile.ViewModels.MaintenanceMode
{
    public interface IMaintenanceModeViewModel:
        IHidesActionBar,
        INavigatableViewModel,
        IDroidSpecificCustomBackPressedHandlerViewModel
    {
        int Hour { get; }

        int Minute { get; }

        int Second { get; }

        string MaintenanceMessage { get; }
    }
}
