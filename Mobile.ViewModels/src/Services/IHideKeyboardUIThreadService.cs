/*
 * A parameterless call that hides the keyboard, named for the UI thread.
 */
namespace Mobile.ViewModels.Services
{
    public interface IHideKeyboardUIThreadService
    {
        void HideKeyboard();
    }
}
