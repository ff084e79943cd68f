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
	/// server prints (STAND_IN_SERVER), with an app data folder of its own. Both the setting and the folder are put back
	/// when the fixture ends, so other tests of the "Root resolver" collection start the app as before.
	/// </summary>
	public sealed class StandInAppFixture : IDisposable
	{
		private readonly string _appData = Path.Combine(Path.GetTempPath(), "stand-in-app-" + Guid.NewGuid().ToString("N"));
		private readonly string _oldSetting = Environment.GetEnvironmentVariable(StandInServer.AppSettingName);
		private readonly string _oldAppData = Environment.GetEnvironmentVariable("APP_DATA_ROOT");

		public StandInAppFixture()
		{
			Server = new StandInServerFixture();
			Environment.SetEnvironmentVariable(StandInServer.AppSettingName, Server.Server.AppSetting);
			Environment.SetEnvironmentVariable("APP_DATA_ROOT", _appData);
			App = new DroidStartFixture();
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
			App.Dispose();
			Server.Dispose();
			Environment.SetEnvironmentVariable(StandInServer.AppSettingName, _oldSetting);
			Environment.SetEnvironmentVariable("APP_DATA_ROOT", _oldAppData);
		}
	}
}
