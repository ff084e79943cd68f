using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Core.Tools.Application;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Tests.StandIn;
using Server;
using Xunit;

namespace Mobile.Tests.Droid
{
	/// <summary>The app is started once, for all the test classes that look at it.</summary>
	[CollectionDefinition("Droid start")]
	public sealed class DroidStartCollection : ICollectionFixture<DroidStartFixture>
	{
	}

	/// <summary>Tests that put a root resolver of their own run alone, after the others (the started app's included).</summary>
	[CollectionDefinition("Root resolver", DisableParallelization = true)]
	public sealed class RootResolverCollection
	{
	}

	/// <summary>
	/// Starts the app once, as Android (and stubs/Runner) does: the Application and its OnCreate, which builds the
	/// root container and starts the chain that builds the main container, then the launcher activity, with the
	/// UI thread's loop on a thread of its own.
	/// </summary>
	public sealed class DroidStartFixture : IDisposable
	{
		private static readonly object _gate = new object();
		private static Handler _sharedUiThread;
		private static bool _mainContainerBuilt;
		private static StandInServerFixture _server;
		private readonly Handler _uiThread;

		/// <summary>
		/// The app can start once in a process (as on a device): the first fixture starts the stand-in server in this
		/// process and the app against it, with the setting the server gives and an app data folder of its own; every
		/// fixture after it shares them.
		/// </summary>
		public DroidStartFixture()
		{
			lock (_gate)
			{
				if (_sharedUiThread == null)
				{
					_server = new StandInServerFixture();
					Environment.SetEnvironmentVariable(StandInServer.AppSettingName, _server.Server.AppSetting);
					Environment.SetEnvironmentVariable("APP_DATA_ROOT", Path.Combine(Path.GetTempPath(), "stand-in-app-" + Guid.NewGuid().ToString("N")));
					_sharedUiThread = Start();
					_mainContainerBuilt = Resolver.Instance.InitializedTask.Wait(TimeSpan.FromSeconds(60));
				}
			}

			_uiThread = _sharedUiThread;
			MainContainerBuilt = _mainContainerBuilt;
		}

		/// <summary>The stand-in server the app reaches.</summary>
		public StandInServerFixture Server => _server;

		private static Handler Start()
		{
			var looperReady = new TaskCompletionSource<Handler>();
			new Thread(() =>
			{
				try
				{
					Looper.PrepareMainLooper();
					ResourceIdManager.PackageName = "com.brightmoor.ct";
					ResourceIdManager.ResourceDirectory = Path.Combine(AppContext.BaseDirectory, "Resources");
					ResourceIdManager.Register(typeof(Resource));

					// A test before may have set the root resolver; the app sets its own, as on a fresh start.
					RootResolver.CleanUp();
					var application = new DroidApplication();
					application.OnCreate();
					ActivityThread.StartActivity(application, new Intent(application, typeof(MainActivity)), -1);
					looperReady.SetResult(new Handler(Looper.MainLooper));
				}
				catch (Exception e)
				{
					looperReady.SetException(e);
					return;
				}

				Looper.MainLooper.Loop();
			}) { IsBackground = true, Name = "ui" }.Start();

			return looperReady.Task.GetAwaiter().GetResult();
		}

		public bool MainContainerBuilt { get; }

		public T OnUIThread<T>(Func<T> func)
		{
			var done = new TaskCompletionSource<T>();
			_uiThread.Post(() =>
			{
				try
				{
					done.SetResult(func());
				}
				catch (Exception e)
				{
					done.SetException(e);
				}
			});
			return done.Task.Wait(TimeSpan.FromSeconds(30)) ? done.Task.Result : throw new TimeoutException("UI thread is blocked");
		}

		/// <summary>Waits until the UI thread shows what the condition looks for.</summary>
		public T WaitFor<T>(Func<T> find, int seconds = 20) where T : class
		{
			for (var waited = 0; waited < seconds * 1000; waited += 100)
			{
				var found = OnUIThread(find);
				if (found != null)
				{
					return found;
				}

				Thread.Sleep(100);
			}

			return null;
		}

		public void Dispose()
		{
			// The app and the server live as long as the test process, as the app does on a device.
		}
	}
}
