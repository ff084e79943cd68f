/*
 * Registers the connection assembly's open generic services with the container. The pipeline
 * manager factory is registered as a single instance owned by the container and exposed through
 * its interface. The chunk strategy gets a new instance for every dependency and can be resolved
 * both as itself and through its interface.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Connection.Chunks;
using Mobile.Connection.Connection.PipelineManagement;
using Mobile.Connection.Connection.Services;
using Mobile.Connection.Implementation.Chunks;
using Mobile.Connection.Maintenance;
using Mobile.Connection.Promises;
using Mobile.Connection.Serialization;
using Mobile.Connection.Translators;

namespace Mobile.Connection
{
	public class AssemblyModule : IAssemblyModule
	{
		#region IAssemblyModule Members

		public void RegisterServices(IContainerBuilder builder)
		{
			builder.RegisterSingleInstanceGeneric(typeof (PipelineManagerFactory<>), Owned.ByContainer)
				.As(typeof (IPipelineManagerFactory<>));

			builder.RegisterInstancePerDependencyGeneric(typeof (ChunkyStrategy<,>))
				.AsSelf()
				.As(typeof (IChunkyStrategy<,>));
		}

		#endregion
	}
}
