/*
 * Listener told when a recycler view's scroll changes.
 */
namespace Mobile.Droid.Infrastructure.Services
{
  public interface IRecyclerEventsListener
  {
    void OnScrollChanged();
  }
}
