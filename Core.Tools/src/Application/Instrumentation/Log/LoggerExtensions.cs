namespace Core.Tools.Application.Instrumentation.Log
{
    public static class LoggerExtensions
    {
        /// <summary>
        /// An error that points to a developer mistake; it is logged at error level.
        /// </summary>
        public static void DevError(this ILogger logger, string message)
        {
            logger.Error(message);
        }
    }
}
