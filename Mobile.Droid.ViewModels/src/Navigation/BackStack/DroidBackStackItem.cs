/*
 * A back stack entry that holds a view model or builds one later. With no view model passed in,
 * creation is queued on the main thread at low priority and ViewModelCreated is raised once it
 * exists. Initialization with the stored parameter is then queued as a separate main-thread step.
 * Both queued steps carry a token that Dispose cancels, and Dispose also hands any existing view
 * model to the dispose service.
 */
using System;
using System.Threading;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Droid.ViewModels.Instrumentation;
using Mobile.Domain.TestInstrumentation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    public class DroidBackStackItem : MemoryTrackingObject, IBackStackItem
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DroidBackStackItem");
        /// <summary>
        /// Passed with the creation delegate to the long-operation logger: 10 seconds as the report
        /// threshold and 20 seconds as the maximum wait.
        /// </summary>
        private static readonly TimeSpan _thresholdForReport = TimeSpan.FromSeconds(10);
        private static readonly TimeSpan _maxWaitingTime = TimeSpan.FromSeconds(20);
        /// <summary>
        /// Copied from the source at construction, so queued work keeps its token even after
        /// Dispose sets the source to null.
        /// </summary>
        private readonly CancellationToken _cancellationToken;
        private readonly ILongOperationLogger _longOperationLogger;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IThreadZoneAwareInitializationService _threadZoneAwareInitializationService;
        private readonly IThreadZoneAwareViewModelDisposeService _threadZoneAwareViewModelDisposeService;
        private readonly IViewModelFactory _viewModelFactory;
        private readonly object? _viewModelParameter;
        private CancellationTokenSource? _cancellationTokenSource;
        private string? _firstGetStackTrace;

        public DroidBackStackItem(
            string id,
            Type viewModelType,
            object? viewModelParameter,
            INavigatableViewModel? viewModel,
            IViewModelFactory viewModelFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IThreadZoneAwareInitializationService threadZoneAwareInitializationService,
            IThreadZoneAwareViewModelDisposeService threadZoneAwareViewModelDisposeService,
            ILongOperationLogger longOperationLogger)
        {
            Id = id;
            _viewModelParameter = viewModelParameter;
            _viewModelFactory = viewModelFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _threadZoneAwareInitializationService = threadZoneAwareInitializationService;
            _threadZoneAwareViewModelDisposeService = threadZoneAwareViewModelDisposeService;
            _longOperationLogger = longOperationLogger;
            ViewModelType = viewModelType;
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
            // A supplied view model is used as is: no creation, ViewModelCreated event or
            // initialization is scheduled for it.
            if (viewModel != null)
            {
                ViewModel = viewModel;
                return;
            }

            _logger.Info("Schedule to MainThread creation of ViewModel");
            _mainThreadDispatcher.ExecuteAsync(CreateViewModel, DispatcherPriority.Low, _cancellationToken);
        }

        public event Action? ViewModelCreated;
        public string Id { get; }
        /// <summary>
        /// Without a supplied view model this stays null until CreateViewModel runs, which
        /// ViewModelCreated signals.
        /// </summary>
        public INavigatableViewModel? ViewModel { get; private set; }
        public Type ViewModelType { get; }

        private void CreateViewModel()
        {
            _longOperationLogger.Log(
                $"Creating ViewModel for {GetHashCode()}",
                () => { ViewModel = _viewModelFactory.Create(ViewModelType); },
                _thresholdForReport,
                _maxWaitingTime);
            ViewModelCreated.Raise();
            // Initialization is queued as its own low-priority step, so ViewModelCreated handlers
            // run before it and Dispose can still cancel it.
            _mainThreadDispatcher.ExecuteAsync(InitializeViewModelIfNeeded, DispatcherPriority.Low, _cancellationToken);
        }

        private void InitializeViewModelIfNeeded()
        {
            _threadZoneAwareInitializationService.Initialize(ViewModel.NotNull(), _viewModelParameter);
            _logger.Info($"ViewModel for BackStackItem {GetHashCode()} initialized");
        }

        public void Dispose()
        {
            // The first call records its stack trace. Any later call logs that recorded trace next
            // to its own, then runs the rest of Dispose.
            if (_firstGetStackTrace == null)
            {
                _firstGetStackTrace = Environment.StackTrace;
            }
            else
            {
                _logger.Info($"First stacktrace:\r\n{_firstGetStackTrace}");
                var secondStacktrace = Environment.StackTrace;
                _logger.Info($"Second stacktrace:\r\n{secondStacktrace}");
            }

            _logger.Info($"BackStackItem {GetHashCode()} is being disposed");
            _cancellationTokenSource?.CancelAndDispose();
            // Nulling the source makes later calls skip the cancel.
            _cancellationTokenSource = null;

            if (ViewModel != null)
            {
                _threadZoneAwareViewModelDisposeService.DisposeIfDisposable(ViewModel);
            }
        }
    }
}
