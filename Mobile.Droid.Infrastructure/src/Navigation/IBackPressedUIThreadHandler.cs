/*
 * Handles a back press; the flag tells whether it came from the menu.
 */
namespace Mobile.Droid.Infrastructure.Navigation
{
  public interface IBackPressedUIThreadHandler
  {
    void OnBackPressed(bool menuBackPressed);
  }
}
