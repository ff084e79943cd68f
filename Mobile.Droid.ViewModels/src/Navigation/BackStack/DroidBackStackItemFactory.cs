/*
 * Creates Android back stack items, each with a key generated from the view model type, in one of
 * two ways. From a type and parameter, the item builds and initializes the view model itself on
 * the main thread. From an existing view model, its runtime type is used and the item takes it
 * with no parameter and no scheduled creation. All other collaborators are passed unchanged to
 * every item.
 */
using System;
using Mobile.Droid.ViewModels.Instrumentation;
using Core.Tools.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    public class DroidBackStackItemFactory : IBackStackItemFactory
    {
        private readonly ILongOperationLogger _longOperationLogger;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IThreadZoneAwareInitializationService _threadZoneAwareInitializationService;
        private readonly IThreadZoneAwareViewModelDisposeService _threadZoneAwareViewModelDisposeService;
        private readonly IViewModelFactory _viewModelFactory;
        private readonly IViewModelUniqueKeyGenerator _viewModelUniqueKeyGenerator;

        public DroidBackStackItemFactory(
            IViewModelUniqueKeyGenerator viewModelUniqueKeyGenerator,
            IViewModelFactory viewModelFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IThreadZoneAwareInitializationService threadZoneAwareInitializationService,
            IThreadZoneAwareViewModelDisposeService threadZoneAwareViewModelDisposeService,
            ILongOperationLogger longOperationLogger)
        {
            _viewModelUniqueKeyGenerator = viewModelUniqueKeyGenerator;
            _viewModelFactory = viewModelFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _threadZoneAwareInitializationService = threadZoneAwareInitializationService;
            _threadZoneAwareViewModelDisposeService = threadZoneAwareViewModelDisposeService;
            _longOperationLogger = longOperationLogger;
        }

        public IBackStackItem Create(Type viewModelType, object? viewModelParameter)
        {
            // A null view model makes the item schedule its own creation from the type.
            return CreateBackStackItem(viewModelType, viewModelParameter, null);
        }

        public IBackStackItem Create(INavigatableViewModel viewModel)
        {
            // The runtime type, not the declared interface, drives key generation and
            // ViewModelType; a null argument throws here.
            Type viewModelType = viewModel.GetType();
            return CreateBackStackItem(viewModelType, null, viewModel);
        }

        private DroidBackStackItem CreateBackStackItem(Type viewModelType, object? viewModelParameter, INavigatableViewModel? viewModel)
        {
            // A key is generated on every call, including for a view model that already exists.
            return new DroidBackStackItem(_viewModelUniqueKeyGenerator.Generate(viewModelType),
                viewModelType,
                viewModelParameter,
                viewModel,
                _viewModelFactory,
                _mainThreadDispatcher,
                _threadZoneAwareInitializationService,
                _threadZoneAwareViewModelDisposeService,
                _longOperationLogger);
        }
    }
}
