/*
 * Supplies the Android share of the container setup. The shared factory calls
 * RegisterPlatformSpecific, and this override adds three assembly modules to the builder.
 */
using Core.Container;
using Core.Container.Build;
using Mobile.Domain.Application.Configuration;
using Mobile.Infrastructure;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    /// <summary>Adds the Android parts' modules to the shared main-container registrations.</summary>
    public class DroidMainContainerFactory : MainContainerFactoryBase
    {
        public DroidMainContainerFactory(IBuildConfiguration buildConfiguration, IDeviceInfoProvider deviceInfoProvider,
            ILifetimeScope rootContainer)
            : base(buildConfiguration, deviceInfoProvider, rootContainer)
        {
        }

        protected override void RegisterPlatformSpecific(IContainerBuilder builder)
        {
            // The modules register in this order: Droid infrastructure, Droid view models, then
            // the unqualified AssemblyModule.
            builder.RegisterModule(new Droid.Infrastructure.AssemblyModule());
            builder.RegisterModule(new Droid.ViewModels.AssemblyModule());
            builder.RegisterModule(new AssemblyModule());
        }
    }
}
