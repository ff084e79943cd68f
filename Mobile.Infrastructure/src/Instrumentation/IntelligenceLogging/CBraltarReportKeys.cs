/*
 * Holds the report field names. Each one serves both as a lookup key in the index dictionaries and
 * as the visible part of an uploaded parameter name, so changing a value here renames that field
 * in every report, for example "05. Windows version".
 */
namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    internal static class CBraltarReportKeys
    {
        public static readonly string Subject = "Subject";
        public static readonly string Description = "Description";
        public static readonly string Exception = "Exception";
        public static readonly string Application = "Application";
        public static readonly string Windows = "Windows version";
        public static readonly string Environment = "Environment";
        public static readonly string TimeZone = "Time Zone";
        public static readonly string Memory = "Application / PC Memory";
        public static readonly string Log = "Log";
        public static readonly string ApplicationState = "Application state";
        public static readonly string CompressedLog = "Compressed log";
        public static readonly string ContactEmail = "ContactEmail";
    }
}
