/*
 * Receives open and close notices for navigable view models, each passed as the view model
 * instance.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Application
{
    public interface IOpenedFromFullScreenChartScreensService
    {
        void NotifyScreenOpened(INavigatableViewModel viewModel);

        void NotifyScreenClosed(INavigatableViewModel viewModel);
    }
}
