/*
 * Callback invoked when a fragment is removed.
 */
namespace Mobile.Droid.Infrastructure.Views
{
  public interface IFragmentRemoveListener
  {
    void OnFragmentRemove();
  }
}
