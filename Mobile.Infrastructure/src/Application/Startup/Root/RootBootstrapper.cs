/*
 * Runs the root phase of startup against the root container. After attaching container performance
 * tracking, it runs one timed step containing a fixed sequence of timed steps. These set up the UI
 * thread executor, logging, exception handling, the root resolver, the thread task factories, the
 * root state services, the thread pool and bindings, and then start the main bootstrapper. The
 * final step queues a UI-thread action that completes Initialization on the main thread.
 */
using Core.Binding;
using Core.Container;
using Core.Tools.Application;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Application;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Threading;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application.Startup.Root
{
	public abstract class RootBootstrapper : IRootBootstrapper
	{
		private readonly BindingInitializer _bindingInitializer;
		protected readonly IContainer RootContainer;
		private readonly TaskCompletionSource<object> _initializationTaskCompletionSource = new TaskCompletionSource<object>();

		protected RootBootstrapper(IContainer rootContainer, BindingInitializer bindingInitializer)
		{
			RootContainer = rootContainer;
			_bindingInitializer = bindingInitializer;
		}

		public void StartInitialization()
		{
			// Attached before any timed step, so container resolutions made during startup can be
			// tracked.
			ContainerPerformanceService.AttachIfNeeded(RootContainer);

			MeasuredInvoke(StartInitializationMeasured);
		}

		public Task Initialization => _initializationTaskCompletionSource.Task;

		protected T Resolve<T>() => RootContainer.Resolve<T>();

		private void StartInitializationMeasured()
		{
			// The steps run in this listed order; the main bootstrapper starts only after the
			// thread factories, root services, thread pool and bindings are set up.
			MeasuredInvoke(InitializeUIThreadExecutor);
			MeasuredInvoke(InitializeLoggerFactory);
			MeasuredInvoke(InitializeExceptionHandler);
			MeasuredInvoke(InitializeRootResolver);
			MeasuredInvoke(InitializeMainThreadTaskFactory);
			MeasuredInvoke(InitializeUiThreadTaskFactory);
			MeasuredInvoke(InitializeRootServices);
			MeasuredInvoke(ConfigureThreadPool);
			MeasuredInvoke(InitializeBinding);
			MeasuredInvoke(InitializeMainBootstrapper);
			MeasuredInvoke(ScheduleUIThreadFirstAction);
		}

		private void InitializeBinding()
		{
			_bindingInitializer.Initialize();
		}

		private void InitializeUIThreadExecutor()
		{
			// Resolved only to construct it; the instance is discarded.
			Resolve<IUIThreadExecutor>();
		}

		private void InitializeMainThreadTaskFactory()
		{
			MainThread.Initialize(Resolve<MainThreadTaskFactory>());
		}

		private void InitializeUiThreadTaskFactory()
		{
			UIThread.Initialize(Resolve<UIThreadTaskFactory>());
		}

		private void InitializeExceptionHandler()
		{
			Resolve<IMobileExceptionHandler>().Initialize();
		}

		private void InitializeLoggerFactory()
		{
			LoggerFactory.Initialize(Resolve<ISwitchableLoggerCreationStrategy>());
		}

		private void InitializeRootResolver()
		{
			RootResolver.Initialize(Resolve<IComponentContextResolver>());
		}

		protected virtual void InitializeRootServices()
		{
			// Virtual so subclasses can add root services; resolving the two application states
			// constructs them early in startup.
			Resolve<IForegroundApplicationState>();
			Resolve<IActiveApplicationState>();
		}

		private void ConfigureThreadPool()
		{
			Resolve<IThreadPoolConfigurator>().Configure();
		}

		private void ScheduleUIThreadFirstAction()
		{
			// Initialization completes only once the UI thread runs this queued action, not when
			// StartInitialization returns.
			Resolve<IUIThreadDispatcher>().ExecuteAsync(OnUIThreadFirstAction, PublicCancellationToken.None);
		}

		private void InitializeMainBootstrapper()
		{
			Resolve<IMainBootstrapperInitializationStrategy>().StartInitialization();
		}

		/// <summary>
		/// Virtual; the completion source is private, so an override that skips base leaves
		/// Initialization pending forever.
		/// </summary>
		protected virtual void OnUIThreadFirstAction()
		{
			_initializationTaskCompletionSource.SetResultInMainThread(null);
		}

		/// <summary>
		/// Shared timing helper that subclasses can use for their own steps.
		/// </summary>
		protected static void MeasuredInvoke(Action action, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info)
		{
			StartupPerformanceService.Instance.Measure(action, name, level);
		}
	}
}
