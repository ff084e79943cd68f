/*
 * No-op implementation that ignores notifications that a screen opened from the full-screen chart
 * has opened or closed.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Application
{
    public class DummyOpenedFromFullScreenChartScreensService : IOpenedFromFullScreenChartScreensService
    {
        public void NotifyScreenOpened(INavigatableViewModel viewModel)
        {
        }

        public void NotifyScreenClosed(INavigatableViewModel viewModel)
        {
        }
    }
}
