namespace Mobile.ViewModels.Base
{
    /// <summary>
    /// Handles the back action itself on every platform, not only the Android back button.
    /// </summary>
    public interface IAllPlatformsCustomBackPressedHandlerViewModel : IDroidSpecificCustomBackPressedHandlerViewModel
    {
    }
}
