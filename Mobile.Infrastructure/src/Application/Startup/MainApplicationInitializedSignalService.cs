using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Application;

namespace Mobile.Infrastructure.Application.Startup
{
	/// <summary>
	/// Also registered by concrete type, because MainApplicationInitializer resolves it that way.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IMainApplicationInitializedSignalService), typeof(MainApplicationInitializedSignalService))]
	public class MainApplicationInitializedSignalService : IMainApplicationInitializedSignalService
	{
		private readonly TaskCompletionSource<object> _initializationTaskCompletionSource = new TaskCompletionSource<object>();

		public Task Initialized => _initializationTaskCompletionSource.Task;

		/// <summary>
		/// Call only once. A second SetResult on the same TaskCompletionSource throws
		/// InvalidOperationException.
		/// </summary>
		public void SetSystemInitialized()
		{
			_initializationTaskCompletionSource.SetResult(null);
		}
	}
}
