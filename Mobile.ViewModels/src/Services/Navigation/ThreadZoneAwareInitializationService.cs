/*
 * Initializes navigatable view models on the thread their type requires. Both public methods
 * assert that they run on the main thread, then ask the zone detector about the view model's
 * runtime type. Types in the UI thread zone are initialized through the blocking marshaller, while
 * other types go straight to the initialization service on the calling thread.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.ThreadZone;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(InstanceKind.Transient, typeof(IThreadZoneAwareInitializationService))]
    public class ThreadZoneAwareInitializationService : IThreadZoneAwareInitializationService
    {
        private readonly IBlockingUIThreadMarshaller _blockingUIThreadMarshaller;
        private readonly IUIThreadZoneDetector _uiThreadZoneDetector;
        private readonly IViewModelInitializationService _viewModelInitializationService;

        public ThreadZoneAwareInitializationService(IUIThreadZoneDetector uiThreadZoneDetector, IBlockingUIThreadMarshaller blockingUIThreadMarshaller, IViewModelInitializationService viewModelInitializationService)
        {
            _uiThreadZoneDetector = uiThreadZoneDetector;
            _blockingUIThreadMarshaller = blockingUIThreadMarshaller;
            _viewModelInitializationService = viewModelInitializationService;
        }

        public void Initialize(INavigatableViewModel viewModel, object parameter)
        {
            ThreadAssert.IsMain();
            // GetType gives the runtime type, so the detector sees the concrete class, not
            // INavigatableViewModel.
            if (_uiThreadZoneDetector.IsInUIThreadZone(viewModel.GetType()))
            {
                InitializeInUIThread(viewModel, parameter);
                return;
            }

            _viewModelInitializationService.Initialize(viewModel, parameter);
        }

        public bool ReinitializeIfPossible(INavigatableViewModel viewModel, object parameter)
        {
            ThreadAssert.IsMain();
            if (_uiThreadZoneDetector.IsInUIThreadZone(viewModel.GetType()))
            {
                // UI-zone view models can only be initialized, never reinitialized, so callers
                // must not route them here.
                throw new System.NotSupportedException("Reinitialize is not supported for UIThreadZone view models");
            }

            return _viewModelInitializationService.ReinitializeIfPossible(viewModel, parameter);
        }

        private void InitializeInUIThread(INavigatableViewModel viewModel, object parameter)
        {
            // Makes the same initialization service call as the non-UI path, wrapped in a closure
            // that the marshaller's ExecuteBlocking runs.
            _blockingUIThreadMarshaller.ExecuteBlocking(
                () =>
                {
                    _viewModelInitializationService.Initialize(viewModel, parameter);
                });
        }
    }
}
