using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Server.Services
{
    /// <summary>
    /// For a value the mapping does not know (a newer server may send one): logs it and returns the fallback.
    /// </summary>
    public static class UnknownEnumHelper
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("UnknownEnumHelper");

        public static TResult HandleUnknownEnumValue<TResult>(object unknownValue, TResult fallback, string source)
        {
            _logger.Warn("{0}: unknown value {1}, using {2}", source, unknownValue, fallback);
            return fallback;
        }
    }
}
