/*
 * Exported singleton behind IErrorReporter that forwards each report unchanged to a class-level
 * logger at the matching level: info, info with an exception, or error.
 */
using System;
using Core.Container.Attributes;

namespace Core.Tools.Application.Instrumentation.Log
{
    [Export(InstanceKind.Singleton, typeof(IErrorReporter))]
    public class ErrorReporter : IErrorReporter
    {
        /// <summary>
        /// The field is static, so every instance shares one logger named after this class.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ErrorReporter));

        public void Info(string message)
        {
            _logger.Info(message);
        }

        public void InfoException(Exception exception, string message)
        {
            _logger.InfoException(exception, message);
        }

        public void Error(string message)
        {
            _logger.Error(message);
        }
    }
}
