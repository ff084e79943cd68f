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

	/// <remarks>
	/// An app starts once per process (its main thread and resolvers are the process's), so every fixture that asks
	/// for it gets the one started app. It starts against the stand-in server, started in this process first
	/// (<see cref="StandIn"/>), with an app data folder of its own.
	/// </remarks>
	public sealed class DroidStartFixture : IDisposable
	{
		private static readonly object _startLock = new object();
		private static Handler _startedUiThread;
		private readonly Handler _uiThread;

		/// <summary>The stand-in server the app talks to (stubs/Server, in this process).</summary>
		public static Mobile.Tests.StandIn.StandInServerFixture StandIn { get; private set; }

		public Mobile.Tests.StandIn.StandInServerFixture Server => StandIn;

		public DroidStartFixture()
		{
			lock (_startLock)
			{
				if (_startedUiThread == null)
				{
					StandIn = new Mobile.Tests.StandIn.StandInServerFixture();
					Environment.SetEnvironmentVariable(global::Server.StandInServer.AppSettingName, StandIn.Server.AppSetting);
					Environment.SetEnvironmentVariable("APP_DATA_ROOT", Path.Combine(Path.GetTempPath(), "stand-in-app-" + Guid.NewGuid().ToString("N")));
					_startedUiThread = Start();
				}
			}

			_uiThread = _startedUiThread;
			MainContainerBuilt = Resolver.Instance.InitializedTask.Wait(TimeSpan.FromSeconds(60));
		}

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

		/// <summary>The app runs until the process ends: other fixtures share it.</summary>
		public void Dispose()
		{
		}
	}
}
