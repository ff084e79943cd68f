/*
 * Disposes a navigatable view model when it is disposable.
 */
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.Navigation
{
    public interface IThreadZoneAwareViewModelDisposeService
    {
        void DisposeIfDisposable(INavigatableViewModel viewModel);
    }
}
