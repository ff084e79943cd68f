using System;
using System.IO;
using System.Threading.Tasks;
using Core.Tools.Threading;
using Core.Tools.Application;
using Mobile.Tests.Droid;
using Server;

namespace Mobile.Tests.StandIn
{
	/// <summary>
	/// The stand-in server in this process and the app started against it, as the runner does with the setting the
	/// server prints (STAND_IN_SERVER), with an app data folder of its own (both shared by every test of the process).
	/// </summary>
	public sealed class StandInAppFixture : IDisposable
	{
		public StandInAppFixture()
		{
			App = new DroidStartFixture();
			Server = App.Server;
		}

		public StandInServerFixture Server { get; }

		public DroidStartFixture App { get; }

		/// <summary>Runs the call on the app's main thread (as its view models do) and waits for what it gives.</summary>
		public T OnMainThread<T>(Func<Task<T>> call, int seconds = 60)
		{
			var result = new TaskCompletionSource<Task<T>>();
			Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(() => result.SetResult(call()), DispatcherPriority.Middle, System.Threading.CancellationToken.None);
			var task = result.Task.Wait(TimeSpan.FromSeconds(seconds)) ? result.Task.Result : throw new TimeoutException("the main thread is blocked");
			return task.Wait(TimeSpan.FromSeconds(seconds)) ? task.Result : throw new TimeoutException("no answer within " + seconds + " s");
		}

		public void Dispose()
		{
		}
	}
}
