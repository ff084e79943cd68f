/*
 * Holds marker strings for unhandled exceptions; the task marker begins with the general one, so a
 * prefix match on the first also matches the second.
 */
namespace Core.Tools.Exceptions
{
    public static class ExceptionMarkers
    {
        public const string UnhandledExceptionMarker = "Unhandled exception";
        public const string UnhandledExceptionInTaskMarker = "Unhandled exception in task";
    }
}
