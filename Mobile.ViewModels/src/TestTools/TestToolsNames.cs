/*
 * Holds compile-time string constants for test tool entries, covering crash and threading checks,
 * monitors, memory measurement, dialogs and downloads. Each value is const, so it is inlined where
 * it is used, and changing a string means rebuilding the code that refers to it.
 */
namespace Mobile.ViewModels.TestTools
{
    /// <summary>
    /// Only constants are declared here, so the class carries no state.
    /// </summary>
    public class TestToolsNames
    {
        public const string StartupReport = "Startup Report";

        public const string CrashTest = "Crash Test";
        public const string DispatchCrashTestInMainThread = "Dispatch Crash Test to Main Thread";
        public const string ThrowUnobservedTaskExceptionAndHandleIt = "Throw unobserved task exception and handle it";
        public const string RaiseEventWithoutSubscription = "Raise event without subscription";
        public const string ToggleUIThreadPolicy = "Toggle UI Thread Violation";
        public const string InvalidateAuthToken = "Invalidate AuthToken";
        /// <summary>
        /// The text names GC.Collect but is only a string; nothing here calls the collector.
        /// </summary>
        public const string GcCollect = "GC.Collect";
        public const string ShowCurrentBrokerConfiguration = "Show current broker configuration";
        public const string ShowTestingView = "Show testing view (all flags, input controls)";
        public const string ToggleChartTestTools = "Toggle Chart Test Tools";
        public const string UnloadChartsSourcesImmediately = "Unload Charts Sources Immediately";
        public const string ShowSomethingWentWrongDialog = "Show something went wrong dialog from Login Screen";

        //Monitors
        public const string PerformanceMonitor = "Performance Monitor";
        public const string FeatureMonitor = "Feature Monitor";

        //Memory
        public const string MemoryProfileEnable = "Enable Memory Measurement";
        public const string MemoryMonitor = "Memory Monitor";
        public const string MarkMemory = "Mark Memory";
        public const string MemoryReport = "Memory Report";

        public const string ShareBugTemplate = "Share Bug Template";

        // Dialogs
        public const string ShowPromptReviewDialog = "Show Prompt Review Dialog";
        public const string ShowVersionMismatchDialog = "Show Version Mismatch Dialog";

        //Download
        public const string DownloadProxyList = "Download Proxy List";
        public const string DownloadChartJson = "Download ChartJson";

        public const string ShowUITweakTool = "Show UI Tweak Tool";
        /// <summary>
        /// Its text differs from ShowCurrentBrokerConfiguration, so code comparing against one of
        /// these strings will not match the other.
        /// </summary>
        public const string CurrentBrokerConfiguration = "Current broker configuration";
    }
}
