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
using Xunit;

namespace Mobile.Tests.Droid
{
	/// <summary>
	/// Starts the app once, as Android (and stubs/Runner) does: the Application and its OnCreate, which builds the
	/// root container and starts the chain that builds the main container, then the launcher activity, with the
	/// UI thread's loop on a thread of its own.
	/// </summary>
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

	public sealed class DroidStartFixture : IDisposable
	{
		private readonly Handler _uiThread;

		public DroidStartFixture()
		{
			// The app starts once in a process: against the process's stand-in server, so that tests can sign in.
			_ = Mobile.Tests.StandIn.StandInProcess.Server;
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

			_uiThread = looperReady.Task.GetAwaiter().GetResult();
			MainContainerBuilt = Resolver.Instance.InitializedTask.Wait(TimeSpan.FromSeconds(60));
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
			_uiThread.Post(() => Looper.MainLooper.Quit());
		}
	}
}
