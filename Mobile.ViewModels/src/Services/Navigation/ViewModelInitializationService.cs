/*
 * Passes a navigation parameter to view models that accept one. Initialize calls InitializeAsync
 * on any IInitializableViewModel. Otherwise it logs a warning and a dev error if a non-null
 * parameter would be dropped. ReinitializeIfPossible reruns Initialize only for view models that
 * allow a second initialization and reports whether it did.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Extensions;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(typeof(IViewModelInitializationService))]
    public class ViewModelInitializationService : IViewModelInitializationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ViewModelInitializationService));

        public void Initialize(INavigatableViewModel viewModel, object parameter)
        {
            if (viewModel is IInitializableViewModel initializableViewModel)
            {
                // The call's result is not awaited or kept, so Initialize returns without waiting
                // for it to finish.
                initializableViewModel.InitializeAsync(parameter);
            }
            else if (parameter != null)
            {
                _logger.Warn(string.Format("View model is: {0}. Parameter value is: {1}", viewModel, parameter));
                _logger.DevError("View model does not implement IInitializableViewModel, but parameter is not null");
            }
        }

        public bool ReinitializeIfPossible(INavigatableViewModel viewModel, object parameter)
        {
            // Returns false, doing nothing, for view models that are not initializable or whose
            // IsSecondInitializationAllowed is false.
            if (!(viewModel is IInitializableViewModel initializableViewModel) || !initializableViewModel.IsSecondInitializationAllowed)
            {
                return false;
            }

            Initialize(viewModel, parameter);

            return true;
        }
    }
}
