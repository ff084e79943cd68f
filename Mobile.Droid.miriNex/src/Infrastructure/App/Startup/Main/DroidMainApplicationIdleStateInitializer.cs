/*
 * Runs the shared idle-time initialization, then resolves the Android warm-up manager and the
 * memory cleanup service from the container.
 */
using Core.Container;
using Mobile.Domain.Application.Configuration;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Warmup;
using Mobile.Infrastructure.Application.Startup.Main.IdleState;
using Core.Tools.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    /// <summary>Adds the Android warm-up and memory cleanup services to the idle-time start.</summary>
    public class DroidMainApplicationIdleStateInitializer : MainApplicationIdleStateInitializer
    {
        public DroidMainApplicationIdleStateInitializer(IBuildConfiguration buildConfiguration,
            IMainThreadDispatcher mainThreadDispatcher,
            IComponentContext componentContext)
            : base(buildConfiguration, mainThreadDispatcher, componentContext)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();

            // Resolving after base.Initialize keeps the shared idle work first. The resolved
            // instances are not kept; the warm-up manager is resolved by its class, the cleanup
            // service by its interface.
            Resolve<WarmUpServiceManager>();
            Resolve<IDroidMemoryCleanupUIThreadService>();
        }
    }
}
