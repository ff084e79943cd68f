/*
 * Hooks app-domain and unobserved-task exceptions and handles each one that is not ignorable.
 * Handling gives it a fresh GUID id, logs it with that id, and waits a bounded time for the
 * cBraltar send to finish. Subclasses plug in through virtual hooks: extra platform logging,
 * reporting to other crash systems, and a final step told whether the failure looks like a full
 * disk. Initialize subscribes and Dispose unsubscribes; each call to Initialize adds another
 * subscription. GetErrorMessage maps the error kind to a localized message for subclasses to show.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.GlobalExceptionHandling;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Exceptions;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Instrumentation
{
    public abstract class MobileExceptionHandler : IMobileExceptionHandler
    {
        private readonly ICurrentDomainUnhandledExceptionService _currentDomainUnhandledExceptionService;

        protected const string RevisionNumberParameterKey = "Revision Number";

        public MobileExceptionHandler([NotNull] ICurrentDomainUnhandledExceptionService currentDomainUnhandledExceptionService)
        {
            _currentDomainUnhandledExceptionService = currentDomainUnhandledExceptionService;
        }

        public virtual void Initialize()
        {
            _currentDomainUnhandledExceptionService.UnhandledException += OnCurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += OnTaskUnhandledException;
        }

        private void OnCurrentDomainUnhandledException([NotNull] Exception exception)
        {
            Handle(exception);
        }

        private void OnTaskUnhandledException(object sender, UnobservedTaskExceptionEventArgs args)
        {
            var aggregateException = args.Exception;
            // GetBaseException walks down to the innermost exception, so the ignorable check and
            // the report see the root cause rather than the AggregateException wrapper.
            var exception = aggregateException.GetBaseException();

            // Ignorable exceptions are only logged as a warning and marked observed; SetObserved
            // is not called for any other exception.
            if (IsExceptionIgnorable(exception))
            {
                _logger.Warn(exception, "Observed unhandled exception in task");
                args.SetObserved();
                return;
            }

            // The whole aggregate, with all its inner exceptions, is logged first because Handle
            // receives only the base exception.
            _logger.Info($"aggregateException:{Environment.NewLine}{aggregateException}");
            Handle(exception, "Unhandled exception in task");
        }

        protected virtual bool IsExceptionIgnorable(Exception exception)
        {
            return IgnorableExceptionDetector.IsExceptionIgnorable(exception);
        }

        protected void Handle([NotNull] Exception exception)
        {
            Handle(exception, "Unhandled exception");
        }

        /// <summary>
        /// Steps run in order: platform-specific logging, then a new id that goes both to other
        /// crash systems and, after a space, onto the logged description, so the two reports can be
        /// matched by that id.
        /// </summary>
        private void Handle([NotNull] Exception exception, string description)
        {
            ExtraLogIfExceptionIsPlatformSpecific(exception);

            var guid = Guid.NewGuid();
            var exceptionId = guid.ToString();

            ReportExceptionToOtherCrashSystems(exceptionId, exception);

            var descriptionWithExceptionId = description + " " + exceptionId;
            ReportToCBraltar(exception, descriptionWithExceptionId);

            ErrorType errorType;
            // Only ProbablyDiskFullIOException yields DiskFull; any other exception yields Any.
            if (exception is ProbablyDiskFullIOException)
                errorType = ErrorType.DiskFull;
            else
                errorType = ErrorType.Any;

            OnHandleFinished(errorType);
        }

        private static void ReportToCBraltar([NotNull] Exception exception, string description)
        {
            if (exception == null)
                _logger.Error(description);
            else
                _logger.Error(exception, description);

            // Blocks the handling thread for up to five seconds until the send-completed event is
            // signaled; the outcome is only logged, and handling continues either way.
            var finished = IntelligenceLogging.CBraltarSendCompleteProvider.SendCompletedEvent.WaitOne(_cBraltarSendCompleteTimeout);
            _logger.Info(finished ? "Sending to cBraltar completed" : "cBraltar sending timed out");
        }

        protected virtual void ExtraLogIfExceptionIsPlatformSpecific([NotNull] Exception exception)
        {
        }

        protected virtual void OnHandleFinished(ErrorType errorType)
        {
        }

        /// <summary>
        /// DiskFull gives the cannot-save-to-storage message; Any gives the error-report-sent,
        /// please-relaunch message.
        /// </summary>
        protected static string GetErrorMessage(ErrorType errorType)
        {
            if (errorType == ErrorType.DiskFull)
                return Mobile.LocalizedStrings.MobileStrings.TheApplicationCanNotSaveDataToTheStorage;

            return Mobile.LocalizedStrings.MobileStrings.ErrorReportHasBeenSent_PleaseRelaunchApplication;
        }

        protected virtual void ReportExceptionToOtherCrashSystems(string exceptionId, Exception exception)
        {
        }

        public void Dispose()
        {
            _currentDomainUnhandledExceptionService.UnhandledException -= OnCurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException -= OnTaskUnhandledException;
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MobileExceptionHandler));
        private static readonly TimeSpan _cBraltarSendCompleteTimeout = 5.Seconds();

        protected enum ErrorType
        {
            Any,
            DiskFull
        }
    }
}
