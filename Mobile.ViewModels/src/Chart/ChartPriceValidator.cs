/*
 * Checks a double for finiteness and returns silently when it is finite. Otherwise it logs at Info
 * which of NaN, negative infinity or positive infinity it is, along with the parameter name, then
 * logs the current stack trace, then reports a developer error. It raises no exception itself, so
 * callers continue with the value.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.ViewModels.Chart
{
    public static class ChartPriceValidator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(@"ChartPriceValidator");

        public static void ValidateIsFinite(double value, string parameterName)
        {
            if (double.IsFinite(value))
            {
                return;
            }

            if (double.IsNaN(value))
            {
                _logger.Info(@"Value is nan: " + parameterName);
            }

            if (double.IsNegativeInfinity(value))
            {
                _logger.Info(@"value is -infinity: " + parameterName);
            }

            if (double.IsPositiveInfinity(value))
            {
                _logger.Info(@"value is +infinity: " + parameterName);
            }

            _logger.Info(Environment.StackTrace);

            _logger.DevError(@"CTXM-12422 Invalid data");
        }
    }
}
