/*
 * Holds the message text for very long operations and for hung operations.
 */
namespace Core.Tools.Instrumentation
{
    public static class LongOperationErrorMessages
    {
        public const string LongOperationError = "Very long operation detected";
        public const string HangedOperationError = "Hanged operation detected";
    }
}
