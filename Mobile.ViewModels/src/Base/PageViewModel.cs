/*
 * Runs a page's one-time asynchronous initialization on the main thread. InitializeAsync(object)
 * narrows the parameter, and the typed overload dispatches the busy operation through the
 * main-thread dispatcher. That operation calls StartInitializeAsync, which runs the virtual
 * InitializeAsync(parameters, token) that subclasses override. The outcome completes a single task
 * source exposed as the initialization task, and Dispose cancels both the pending dispatch and any
 * running initialization.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;
using Mobile.Domain.TestInstrumentation;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Services.Navigation;
using Core.Tools.Cancellation;
using Core.Tools.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.TestTools.Performance;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Base
{
	public abstract class PageViewModel<TInitParameter> : PageViewModelBase, INavigatableViewModelWithParameter<TInitParameter>, IInitializableViewModel where TInitParameter : new()
	{
		protected PageViewModel(IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory, IValidationAdapterFactory validationAdapterFactory)
			: this(mainThreadDispatcher, privateCancellationTokenFactory, EmptyValidator.Instance, validationAdapterFactory)
		{
		}

		protected PageViewModel(IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory, IAbstractValidator validator, IValidationAdapterFactory validationAdapterFactory, ValidationMode validationMode = ValidationMode.OnPropertyChanged)
			: base(validator, validationAdapterFactory, validationMode)
		{
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
			_mainThreadDispatcher = mainThreadDispatcher;

			ThreadAssert.IsMain();

			CheckInstancesCount();

			// The source is created once per instance, so every caller of Initialization gets the
			// same task. Once that task has completed, later runs allowed by
			// IsSecondInitializationAllowed cannot change it, because their Try calls do nothing.
			_initializationTaskCompletionSource = new TaskCompletionSource<object>();
			_initialization = _initializationTaskCompletionSource.Task;
			_initializationBusyOperation = new BusyAsyncOperationWithParameter<TInitParameter>(StartInitializeAsync);
			_disposeCancellationToken = _privateCancellationTokenFactory.Create();
		}

		public Task InitializeAsync(object parameter)
		{
			// A null or wrongly typed argument fails the type pattern and is replaced by new
			// TInitParameter(), which the new() constraint allows.
			return InitializeAsync(parameter is TInitParameter parameterTyped ? parameterTyped : new TInitParameter());
		}

		/// <summary>
		/// Warning. Used with created in production code instances.
		/// </summary>
		public virtual bool IsSecondInitializationAllowed => false;

		[DebuggerStepThrough]
		public async Task InitializeAsync(TInitParameter parameter)
		{
			Log($"Init started. {nameof(_initStarted)}: { _initStarted}, {nameof(IsSecondInitializationAllowed)}: {IsSecondInitializationAllowed}");
			// The flag is set before the first await, so a second call returns at once, even while
			// the first is still running, unless a subclass allows repeats.
			if (_initStarted && !IsSecondInitializationAllowed)
			{
				return;
			}

			_initStarted = true;

			// This local source carries whether the busy operation started, or the exception it
			// threw; awaiting it at the end hands either one to this caller.
			var taskCompletionSource = new TaskCompletionSource<bool>();
			var initializationTask = _mainThreadDispatcher.ExecuteAsync(async () =>
			{
				try
				{
					var isInitStarted = await _initializationBusyOperation.TryStartAsync(parameter);
					taskCompletionSource.TrySetResult(isInitStarted);
				}
				catch (Exception exception)
				{
					taskCompletionSource.SetException(exception);
				}
			}, cancellationToken: _disposeCancellationToken.PublicToken);
			await initializationTask.HandleCancellation();
			// If Dispose cancelled the dispatch before the lambda ran, nothing else completes the
			// local source. It is completed with false here so the final await does not wait
			// indefinitely.
			if (initializationTask.IsCanceled)
			{
				taskCompletionSource.TrySetResult(false);
			}

			Log($"Init finished. Task status: {initializationTask.Status}, {nameof(IsInitialized)}: {IsInitialized}");
			await taskCompletionSource.Task;
		}
	
		protected sealed override Task GetInitializationTask()
		{
			return _initialization;
		}

		private void CheckInstancesCount()
		{
			_instanceCount += 1;
		}

		public void Init(TInitParameter parameter)
		{
			InitializeAsync(parameter);
		}

		private bool IsWarmingUpViewModel()
		{
			var type = GetType();
			return type == typeof(SymbolOverviewViewModel) || 
			       type == typeof(CreateOrderViewModel);
		}

		/// <summary>
		/// Each run gets a new initialization token, which Dispose cancels. IsInitialized is reset,
		/// so it becomes true only after the override finishes without throwing.
		/// </summary>
		private async Task StartInitializeAsync(TInitParameter parameters)
		{
			Log(nameof(StartInitializeAsync));

			_initializationCancellationToken = _privateCancellationTokenFactory.Create();
			IsInitialized = false;

			try
			{
				await InitializeAsync(parameters, _initializationCancellationToken.PublicToken);
				IsInitialized = true;
				_initializationTaskCompletionSource.TrySetResult(null);
			}
			catch (OperationCanceledException)
			{
				_initializationTaskCompletionSource.TrySetResult(null);
			}
			catch (Exception exception)
			{
				_initializationTaskCompletionSource.TrySetException(exception);
				// Besides faulting the shared task, the exception is rethrown to the busy
				// operation that called this method.
				throw;
			}
		}

		/// <summary>
		/// Useful init point if  parameters are required.
		/// </summary>
		/// <remarks>
		/// Warning!
		/// Should be called from main thread only.
		/// </remarks>
		protected virtual Task InitializeAsync(TInitParameter parameters, IPublicCancellationToken cancellationToken)
		{
			cancellationToken.SystemThreadingToken.ThrowIfCancellationRequested();
			return Task.FromResult<object>(null);
		}

		private void Log(string message)
		{
			// The logger is created on first use and named after the runtime subclass type, so log
			// lines show the concrete page.
			if (_logger == null)
			{
				_logger = LoggerFactory.GetClassLogger(GetType().Name);
			}

			_logger.Info($"Instance: {GetHashCode()}, {message}");
		}

		public override void Dispose()
		{
			Log(nameof(Dispose));
			// The dispose token is cancelled first so the dispatched initialization is cancelled.
			// The initialization token is still null if no run has started.
			_disposeCancellationToken.Cancel();
			ThreadAssert.IsMain();
			_instanceCount -= 1;
			_initializationCancellationToken?.Cancel();
			base.Dispose();
		}

		private const int AllowedInstanceCount = 2;

		private static int _instanceCount;

		private readonly IPrivateCancellationToken _disposeCancellationToken;
		private readonly Task _initialization;
		private readonly BusyAsyncOperationWithParameter<TInitParameter> _initializationBusyOperation;
		private readonly TaskCompletionSource<object> _initializationTaskCompletionSource;

		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

		private IPrivateCancellationToken _initializationCancellationToken;
		private bool _initStarted;

		private ILogger _logger;
	}
}
