/*
 * Fixed English labels for diagnostic and test-tool displays, kept out of localization. Entries
 * containing {0} are composite format strings that take one argument. For example,
 * TestToolsManaged_0_MB formatted with 12 gives "Managed 12MB".
 */
namespace Mobile.Droid.ViewModels
{
    public static class NotLocalizableStrings
    {
        public const string FirstRequestedType = "First Requested Type: ";

        public const string CustomerType = "Customer Type: ";

        public const string CustomerFeature = "Customer Feature: ";

        public const string QueueSize = "Queue Size";

        public const string SamplingUIThread = "Sampling UI Thread";

        public const string Loading = "Loading";

        public const string LagTime = "Lag time";

        public const string Tracing = "Tracing";

        public const string TestToolsMemoryTrackingObjects_0_Short = "MTO({0})";

        public const string TestToolsManaged_0_MB = "Managed {0}MB";

        public const string TestToolsAllocated_0 = "Allocated({0})";

        public const string TestToolsCollected_0 = "Collected({0})";

        public const string TestToolsResetTraffic = "Reset Traffic";

        public const string TestToolsSkip10Sec = "<< 10 sec";
    }
}
