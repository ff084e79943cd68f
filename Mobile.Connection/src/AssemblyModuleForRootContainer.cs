/*
 * Registers the buffer pool service as a single instance behind its interface, so every resolution
 * from this container shares one pool.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Connection.Connection.Services;

namespace Mobile.Connection
{
	public class AssemblyModuleForRootContainer : IAssemblyModule
	{
		#region IAssemblyModule Members

		public void RegisterServices(IContainerBuilder builder)
		{
			builder.RegisterSingleInstance<BufferPoolService, IBufferPoolService>();
		}

		#endregion
	}
}
