/*
 * A callback for reacting on the UI thread to a change of the current culture.
 */
namespace Mobile.ViewModels.Localization
{
    public interface ICurrentCultureChangedUIThreadListener
    {
        void OnCurrentCultureChangedInUIThread();
    }
}
