/*
 * Runs the main startup sequence from the root container. It creates the independent singletons,
 * starts their background initialization, sets up memory monitoring and static services, and
 * builds the main container from the singletons. It then attaches diagnostic observers, waits for
 * the background tasks and only then begins main application initialization. The background tasks
 * overlap with container construction, and the wait sits before the application initializer is
 * resolved, so that step sees the singletons fully initialized. Most steps are timed through the
 * startup performance service.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Build;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Threading;
using Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons;
using Mobile.Infrastructure.Container;
using Mobile.Infrastructure.Container.Troubleshooting;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Infrastructure.Application.Startup.Main
{
	public abstract class MainBootstrapper : IMainBootstrapper
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MainBootstrapper));

		protected MainBootstrapper(ILifetimeScope rootContainer)
		{
			RootContainer = rootContainer;
		}

		private ILifetimeScope RootContainer { get; }

		public void Initialize()
		{
			var independentSingletonsCollectionFactory = RootContainer.Resolve<IIndependentSingletonsCollectionFactory>();
			var singletonsCollection = independentSingletonsCollectionFactory.Create();
			var independentSingletonsInitializer = RootContainer.Resolve<IIndependentSingletonsInitializer>();
			// The tasks start here and keep running while the steps below execute.
			var independentSingletonsInitializationTasks = independentSingletonsInitializer.BeginInitializationAsync(singletonsCollection);

			Domain.MemoryProfiling.MemoryMonitorService.Initialize(RootContainer.Resolve<IMemoryStatusService>());

			MeasuredInvoke(InitializeStaticServices);

			var mainContainer = MeasuredInvoke(() => CreateMainContainer(singletonsCollection), PerformanceLogMark.MainContainerBuild);

			MeasuredInvoke(() => InitializeMainContainerObservers(mainContainer), nameof(InitializeMainContainerObservers));
			// Task.WaitAll blocks this thread and rethrows any task failure as an
			// AggregateException, which stops startup before the application initializer is
			// resolved.
			MeasuredInvoke(() => Task.WaitAll(independentSingletonsInitializationTasks), "Waiting for independent singleton initialization");

			mainContainer.Resolve<IMainApplicationInitializer>().BeginInitializeAsync();
		}

		private void InitializeMainContainerObservers(IContainer mainContainer)
		{
			ContainerPerformanceService.AttachIfNeeded(mainContainer);
			ContainerLifetimeScopeInspectionService.AttachIfNeeded(mainContainer);
			TradeAppViewModelTroubleshootingService.Attach(mainContainer);
		}

		/// <summary>
		/// Empty hook for subclasses; it runs after memory monitoring is set up and before the main
		/// container is built.
		/// </summary>
		protected virtual void InitializeStaticServices()
		{
			
		}

		private IContainer CreateMainContainer(IndependentSingletonsCollection independentSingletonsCollection)
		{
			_logger.Info("CreateMainContainer");
			var containerBuilder = new ContainerBuilder(100);
			IMainContainerFactory mainContainerFactory;

			using (Measure("CreateContainerWrapper"))
			{
				mainContainerFactory = RootContainer.Resolve<IMainContainerFactory>();
			}

			using (Measure("Configure"))
				mainContainerFactory.Create(containerBuilder, independentSingletonsCollection);
			
			IContainer container;
			using (Measure("Build"))
				container = containerBuilder.Build();

			return container;
		}


		/// <summary>
		/// Both overloads hand the work to the performance service, which runs and times it as a
		/// startup event; the Func form returns the work's result.
		/// </summary>
		private static void MeasuredInvoke(Action action, string name = null,
			PerformanceEventLevel level = PerformanceEventLevel.Info)
		{
			StartupPerformanceService.Instance.Measure(action, name, level, PerformanceEventKind.Startup);
		}

		private static T MeasuredInvoke<T>(Func<T> func, string name = null,
			PerformanceEventLevel level = PerformanceEventLevel.Info)
		{
			return StartupPerformanceService.Instance.Measure(func, name, level, PerformanceEventKind.Startup);
		}

		private static IDisposable Measure(string name, PerformanceEventLevel level = PerformanceEventLevel.Info)
		{
			return StartupPerformanceService.Instance.Measure(name, level, PerformanceEventKind.Startup);
		}
	}
}
