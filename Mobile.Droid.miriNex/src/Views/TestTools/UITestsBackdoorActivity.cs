/*
 * Exposes test-only actions on an Android activity so that callers outside the managed layer can
 * trigger them by string name: forcing garbage collection, logging process, traffic and memory
 * figures, switching chart sources to immediate unload, raising log verbosity, silencing toasts
 * and dumping serialized GUI settings. Each action is a public method whose Java name comes from
 * UITestsBackdoorNames. Whatever an action reports goes to the class logger, prefixed with labels
 * from UITestsStrings. Services come from Resolver or RootResolver, and several are resolved
 * lazily on first use and cached in fields.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Runtime;
using AndroidX.AppCompat.App;
using JetBrains.Annotations;
using Java.Interop;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Services;
using Core.BrokerConfiguration;
using Core.Binding.Core;
using Core.Tools.Application;
using Core.Tools.Application.Configuration;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.JsonSerialization;
using LoggerFactory = Core.Tools.Application.Instrumentation.Log.LoggerFactory;
using Mobile.Domain.GuiSettings;

namespace Mobile.Droid.miriNex.Views.TestTools
{
	[UsedImplicitly]
	public class UITestsBackdoorActivity : AppCompatActivity
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UITestsBackdoorActivity));
		/// <summary>
		/// Static, so one lookup of the system service is shared by every instance of the activity.
		/// </summary>
		private static ActivityManager _activityManager;
		private IChartSourceImmediateUnloadProvider _chartSourceImmediateUnloadProvider;
		private ICollectGarbageCommand _collectGarbageTestToolService;
		private IMemoryStatusService _memoryStatusService;

		/// <summary>
		/// Used by the Android runtime when it wraps an existing Java-side instance, so it must be
		/// kept even though nothing in managed code calls it.
		/// </summary>
		protected UITestsBackdoorActivity(nint ptr, JniHandleOwnership ownership) : base(ptr, ownership)
		{
		}

		protected UITestsBackdoorActivity()
		{
		}

		/// <summary>
		/// Resolves on first access and caches the result; if the resolver yields null, nothing is
		/// cached and the next access tries again.
		/// </summary>
		private ICollectGarbageCommand CollectGarbageTestToolService
		{
			get
			{
				return _collectGarbageTestToolService ??
					(_collectGarbageTestToolService = Resolver.Instance.Resolve<ICollectGarbageCommand>());
			}
		}

		private IMemoryStatusService MemoryStatusService
		{
			get
			{
				return _memoryStatusService ??
					(_memoryStatusService = Resolver.Instance.Resolve<IMemoryStatusService>());
			}
		}

		private IChartSourceImmediateUnloadProvider ChartSourceImmediateUnloadProvider
		{
			get
			{
				return _chartSourceImmediateUnloadProvider ??
					(_chartSourceImmediateUnloadProvider = Resolver.Instance.Resolve<IChartSourceImmediateUnloadProvider>());
			}
		}

		/// <summary>
		/// The as cast gives null rather than throwing when the service is not an ActivityManager,
		/// which ShowNetworkStats checks before using it.
		/// </summary>
		private static ActivityManager ActivityManager
		{
			get
			{
				return _activityManager ??
					(_activityManager = Application.Context.GetSystemService(Context.ActivityService) as ActivityManager);
			}
		}

		/// <summary>
		/// Export registers the method with Java under the constant's name, so the string in
		/// UITestsBackdoorNames is what a caller must use.
		/// </summary>
		[Export(UITestsBackdoorNames.CollectGarbage)]
		[UsedImplicitly]
		public void CollectGarbage()
		{
			CollectGarbageTestToolService.Execute();
		}

		[Export(UITestsBackdoorNames.ShowNetworkStats)]
		[UsedImplicitly]
		public void ShowNetworkStats()
		{
			var activityManager = ActivityManager;
			if (activityManager == null)
			{
				return;
			}

			// The process list may be null, in which case nothing is logged here.
			var runningAppProcesses = activityManager.RunningAppProcesses;
			if (runningAppProcesses != null)
			{
				foreach (var processInfo in runningAppProcesses)
				{
					_logger.Info($"Process: {processInfo.ProcessName}  PID: {processInfo.Pid}  UID: {processInfo.Uid}  Importance: {processInfo.Importance}  Lru: {processInfo.Lru}");
				}
			}

			// The property is read again rather than reusing the earlier list, so this null check
			// guards the second pass on its own.
			if (activityManager.RunningAppProcesses == null)
			{
				return;
			}

			foreach (var processInfo in activityManager.RunningAppProcesses)
			{
				// TrafficStats counts bytes per UID, so processes that share a UID log the same
				// sent and received totals.
				int processId = processInfo.Uid;
				long received = TrafficStats.GetUidRxBytes(processId);
				long sent = TrafficStats.GetUidTxBytes(processId);
				_logger.Info($"{UITestsStrings.BytesSent} {sent}");
				_logger.Info($"{UITestsStrings.BytesReceived} {received}");
			}
		}

		[Export(UITestsBackdoorNames.ShowMemoryStats)]
		[UsedImplicitly]
		public void ShowMemoryStats()
		{
			// Logged with a fixed label so the figure can be found in the log output by that text.
			_logger.Info($"{UITestsStrings.TotalMbUsed} {MemoryStatusService.GetTotalUsedMemoryInMegabytes()}");
		}

		[Export(UITestsBackdoorNames.UnloadFullScreenChartSourcesImmediately)]
		[UsedImplicitly]
		public void CleanFullScreenChartChartSource()
		{
			// Only sets the provider's flag; any unloading happens wherever the provider reads it.
			ChartSourceImmediateUnloadProvider.UnloadImmediate = true;
		}

		[Export(UITestsBackdoorNames.WriteToLogcat)]
		[UsedImplicitly]
		public void WriteToLogcat(string message)
		{
		}

		[Export(UITestsBackdoorNames.TurnOnTraceLogs)]
		[UsedImplicitly]
		public void TurnOnTraceLogs()
		{
			// Returns silently when the build does not enable test tools, so a call in such a
			// build leaves the log level unchanged.
			if (!DroidBuildConfiguration.Instance.ShowTestTools)
			{
				return;
			}

			Resolver.Instance.Resolve<IMinimumLogLevelService>().SetMinimumLogLevel(LogLevelEnum.Trace);
		}

		[Export(UITestsBackdoorNames.TurnOffToastService)]
		[UsedImplicitly]
		public void TurnOffToastService()
		{
			if (!DroidBuildConfiguration.Instance.ShowTestTools)
			{
				return;
			}

			Resolver.Instance.Resolve<IToastService>().TurnOffForUITests();
		}

		[Export(UITestsBackdoorNames.LogGuiSettings)]
		[UsedImplicitly]
		public void LogGuiSettings()
		{
			if (!DroidBuildConfiguration.Instance.ShowTestTools)
			{
				return;
			}

			// Taken from RootResolver rather than Resolver, as are the serialization service on
			// the next line.
			var guiSettingsBuildConfiguration = RootResolver.Instance.Resolve<IGUISettingsBuildConfiguration>();
			var serializedGUISettings = RootResolver.Instance.Resolve<IGuiSettingsSerializationService>().Serialize(guiSettingsBuildConfiguration.GUISettingsStorage);
			// The start and end markers surround the serialized payload so a log reader can cut it
			// out between them.
			_logger.Info($"{UITestsStrings.GuiSettingsStart} {serializedGUISettings} {UITestsStrings.GuiSettingsEnd}");
		}
	}

	/// <summary>
	/// Attribute arguments must be compile-time constants, so the Java method names are kept here
	/// as const strings.
	/// </summary>
	public static class UITestsBackdoorNames
	{
		public const string CollectGarbage = "CollectGarbage";
		public const string WriteToLogcat = "WriteToLogcat";
		public const string ShowNetworkStats = "ShowNetworkStats";
		public const string ShowMemoryStats = "ShowMemoryStats";
		public const string TurnOnTraceLogs = "TurnOnTraceLogs";
		public const string TurnOffToastService = "TurnOffToastService";
		public const string UnloadFullScreenChartSourcesImmediately = "UnloadFullScreenChartSourcesImmediately";
		public const string LogGuiSettings = "LogGuiSettings";
	}

	/// <summary>
	/// Text prefixes and markers that the logged values are wrapped in.
	/// </summary>
	public static class UITestsStrings
	{
		public const string BytesSent = "Bytes Sent: ";
		public const string BytesReceived = "Bytes Received: ";
		public const string TotalMbUsed = "Total MB used: ";
		public const string GuiSettingsStart = "Serialized GuiSettings:";
		public const string GuiSettingsEnd = ":Serialized GuiSettings End";
	}
}
