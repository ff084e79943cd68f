/*
 * Builds the root dependency container by registering each assembly's root-container module into a
 * builder, then building it. Subclasses override FillRegistrations to add modules, calling base to
 * keep these.
 */
using Core.Container;
using Core.Container.Build;

namespace Mobile.Infrastructure.Application.Startup.Root
{
	public abstract class RootContainerFactory
	{
		protected virtual void FillRegistrations(ContainerBuilder builder)
		{
			builder.RegisterModule(new Mobile.Connection.AssemblyModuleForRootContainer());
			builder.RegisterModule(new Mobile.Infrastructure.Persistence.AssemblyModuleForRootContainer());
			builder.RegisterModule(new Mobile.Infrastructure.Server.AssemblyModuleForRootContainer());
			builder.RegisterModule(new Core.Tools.AssemblyModuleForRootContainer());
			builder.RegisterModule(new AssemblyModuleForRootContainer());
			builder.RegisterModule(new Mobile.ViewModels.AssemblyModuleForRootContainer());
			builder.RegisterModule(new Mobile.Domain.AssemblyModuleForRootContainer());
		}

		public IContainer Create()
		{
			var builder = new ContainerBuilder(100);
			// Create calls the virtual FillRegistrations before Build, so overrides must finish
			// registering before they return.
			FillRegistrations(builder);
			return builder.Build();
		}
	}
}
