/*
 * Sorts failures from fetching public settings. Cancellation is ignored, network errors and
 * exceptions a subclass accepts are logged at info level only, and anything else is also reported
 * as an error. Subclasses supply CanBeSkipped for their own skippable cases.
 */
using System;
using System.Net;
using System.Net.Http;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Domain.Application.Configuration
{
    public abstract class PublicSettingsGetRequestExceptionHandlerBase : IPublicSettingsGetRequestExceptionHandler
    {
        private readonly IErrorReporter _errorReporter;

        protected PublicSettingsGetRequestExceptionHandlerBase(IErrorReporter errorReporter)
        {
            _errorReporter = errorReporter;
        }

        public void Handle(Exception exception)
        {
            // TaskCanceledException derives from OperationCanceledException, so cancelled HTTP
            // tasks also return here without any report.
            if (exception is OperationCanceledException)
            {
                // was cancelled
                return;
            }

            // The shared network check runs first, so CanBeSkipped sees only exceptions that are
            // neither WebException nor HttpRequestException.
            if (CanBeSkippedCommon(exception) || CanBeSkipped(exception))
            {
                // just log
                _errorReporter.InfoException(exception, "Error handled");
            }
            else
            {
                // show error
                _errorReporter.InfoException(exception, "Error handled, Please, recheck.");
                // Only this branch escalates to an error; skippable failures get just the info
                // entry.
                _errorReporter.Error("Error while downloading of public settings");
            }
        }

        private static bool CanBeSkippedCommon(Exception exception)
        {
            return exception is WebException || exception is HttpRequestException;
        }

        protected abstract bool CanBeSkipped(Exception exception);
    }
}
