/*
 * Builds back stack synchronization services. The shared back stack, both dispatchers and the
 * main-thread event source come from this factory's constructor. The caller supplies the per-host
 * view activator, views manager adapter and transaction availability service.
 */
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    public sealed class BackStackSynchronizationServiceFactory : IBackStackSynchronizationServiceFactory
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIBackStackMainThreadEventSource _uiBackStackMainThreadEventSource;
        private readonly IUIThreadBackStack _uiThreadBackStack;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public BackStackSynchronizationServiceFactory(
            IUIThreadBackStack uiThreadBackStack,
            IUIThreadDispatcher uiThreadDispatcher,
            IMainThreadDispatcher mainThreadDispatcher,
            IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource)
        {
            _uiThreadBackStack = uiThreadBackStack;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiBackStackMainThreadEventSource = uiBackStackMainThreadEventSource;
        }

        /// <summary>
        /// Each call returns a new service that subscribes to the shared back stack and
        /// synchronizes at once. The caller owns it and must dispose it to detach those
        /// subscriptions.
        /// </summary>
        public IBackStackSynchronizationService Create(IBackStackViewActivator backStackFragmentActivator, IBackStackViewsManagerAdapter fragmentManagerAdapter, IFragmentTransactionAvailabilityService fragmentTransactionAvailabilityService)
        {
            return new BackStackSynchronizationService(_uiThreadBackStack,
                backStackFragmentActivator,
                _uiThreadDispatcher,
                _mainThreadDispatcher,
                _uiBackStackMainThreadEventSource,
                fragmentManagerAdapter,
                fragmentTransactionAvailabilityService);
        }
    }
}
