/*
 * Navigatable view model that supplies its own back-pressed handling through HandleBackPressed.
 */
namespace Mobile.ViewModels.Base
{
    public interface IDroidSpecificCustomBackPressedHandlerViewModel : INavigatableViewModel
    {
        void HandleBackPressed();
    }
}
