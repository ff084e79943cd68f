using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Server.Repositories.Deals
{
    /// <summary>One log for the loading of the deal history, whichever class takes the step.</summary>
    public static class DealsLogger
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("Deals");

        public static void Log(string message)
        {
            _logger.Info(message);
        }
    }
}
