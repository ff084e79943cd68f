/*
 * Creates a back stack synchronization service from a view activator, a views manager adapter and
 * a fragment transaction availability service.
 */
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    public interface IBackStackSynchronizationServiceFactory
    {
        IBackStackSynchronizationService Create(
            IBackStackViewActivator backStackFragmentActivator,
            IBackStackViewsManagerAdapter fragmentManagerAdapter,
            IFragmentTransactionAvailabilityService fragmentTransactionAvailabilityService);
    }
}
