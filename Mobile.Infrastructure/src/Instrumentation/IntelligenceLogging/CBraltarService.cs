/*
 * Sends crash, error and contact-form reports as HTTP uploads on the injected task scheduler. Each
 * public method queues work that, under one instance lock, first asks the spam prevention service
 * whether this exception or text is still under its repeat limit. It then builds upload parameters
 * through the report parameters creator and uploads them in up to three attempts. The two error
 * methods return before the work runs and swallow upload failures, while the contact form returns
 * a Result the caller can await. Every queued run, whatever its outcome, ends by setting the
 * shared SendCompletedEvent.
 */
using System;
using System.Net;
using System.Threading;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Tasks;
using Mobile.Domain.Instrumentation.IntelligenceLogging;
using Mobile.Infrastructure.Http;
using Mobile.Infrastructure.Instrumentation.ExceptionRecognizer;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    /// <summary>
    ///     Класс <see cref="CBraltarService" /> предоставляет инструменты для отправки электронного письма с сообщением об
    ///     ошибках и исключениях в CBraltar.
    /// </summary>
    public sealed class CBraltarService : ICBraltarService
    {
        /// <summary>
        /// Upper bound on upload tries per report; each upload helper loops at most this many
        /// times.
        /// </summary>
        private const int AttemptsCount = 3;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CBraltarService");
        private readonly ICBraltarReportParametersCreator _cBraltarReportParametersCreator;
        private readonly ICBraltarSpamPreventionService _cBraltarSpamPreventionService;
        private readonly IExceptionRecognizer _exceptionRecognizer;
        private readonly IHttpPostRequestService _httpPostRequestService;
        /// <summary>
        /// Serializes the queued runs of this instance. The spam counters, which are plain
        /// dictionaries, and the uploads are then never used by two runs at once, even if the
        /// scheduler runs tasks in parallel.
        /// </summary>
        private readonly object _syncObject = new object();
        /// <summary>
        /// All three public methods start their work on this scheduler, with no cancellation token.
        /// </summary>
        private readonly TaskScheduler _taskScheduler;

        /// <summary>
        ///     Создает экземпляр CBraltarService.
        /// </summary>
        /// <param name="cBraltarReportParametersCreator">Создает параметры запроса для формирования email-письма.</param>
        /// <param name="cBraltarSpamPreventionService">
        ///     Service для недопущения спама больших количеством одинаковых email-писем,
        ///     в случае постоянного возникновения одной и той же ошибки.
        /// </param>
        /// <param name="httpPostRequestService">HTTP-клиент, выполняющий отправку POST-запросов.</param>
        /// <param name="taskScheduler">
        ///     Планировщик фоновых операций.
        ///     <see cref="TaskScheduler" />
        /// </param>
        public CBraltarService(IHttpPostRequestService httpPostRequestService,
            ICBraltarReportParametersCreator cBraltarReportParametersCreator,
            ICBraltarSpamPreventionService cBraltarSpamPreventionService, TaskScheduler taskScheduler,
            IExceptionRecognizer exceptionRecognizer)
        {
            _httpPostRequestService = httpPostRequestService;
            _cBraltarReportParametersCreator = cBraltarReportParametersCreator;
            _cBraltarSpamPreventionService = cBraltarSpamPreventionService;
            _taskScheduler = taskScheduler;
            _exceptionRecognizer = exceptionRecognizer;
        }

        /// <summary>
        ///     Отправка email-письма об ошибке по последнему внутреннему исключению.
        /// </summary>
        /// <param name="exception">Рекомендуется указывать внутреннее исключение, в котором произошло необработанное исключение.</param>
        /// <param name="description">Краткое описание ошибки.</param>
        /// <param name="log">Данные, записанные в логе на момент исключения.</param>
        /// <param name="applicationState">Состояние приложения на момент исключения.</param>
        public void SendErrorAsync(Exception exception, string description, string log, string applicationState)
        {
            // Fire-and-forget: the started task is not returned. An exception thrown inside it
            // outside the upload, for example by Create, stays inside the task and never reaches
            // the caller.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    lock (_syncObject)
                    {
                        // Recognized exceptions are only logged as warnings and are never
                        // registered, so they do not count toward the repeat limit.
                        bool isExceptionRecognized = IsExceptionRecognized(exception);
                        if (isExceptionRecognized)
                        {
                            return;
                        }

                        // Registering raises the count for this exception's hash. With the
                        // production limit of 5, the sixth identical exception returns a count of
                        // 6, and that report is dropped with a trace.
                        if (!_cBraltarSpamPreventionService.RegisterException(exception))
                        {
                            _logger.Trace("Repeated exception is not send: " + exception.GetType().Name);
                            return;
                        }
                        // Create unwraps the exception and composes the subject with its type name
                        // and hash before the parameters are built.
                        var uploadParameters =
                            _cBraltarReportParametersCreator.Create(exception, description, log, applicationState);
                        _logger.Info(
                            $"{nameof(SendErrorAsync)} (exception). Sending report to {uploadParameters.Url}");
                        TryUploadSafe(uploadParameters);
                        // TryUploadSafe also returns normally after all attempts fail, so this
                        // line is logged in both cases.
                        _logger.Info($"{nameof(SendErrorAsync)} (exception). Report sent");
                    }
                }
                finally
                {
                    // Set in finally, so waiters are released after early returns and thrown
                    // exceptions as well as after a send.
                    CBraltarSendCompleteProvider.SendCompletedEvent.Set();
                    _logger.Info($"{nameof(SendErrorAsync)} (exception) completed");
                }
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler);
        }

        /// <summary>
        ///     Отправка email-письма об ошибке без исключения.
        /// </summary>
        /// <param name="description">Краткое описание ошибки.</param>
        /// <param name="log">Данные, записанные в логе на момент исключения.</param>
        /// <param name="applicationState">Состояние приложения на момент исключения.</param>
        public void SendErrorAsync(string description, string log, string applicationState)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    lock (_syncObject)
                    {
                        // Repeats are counted by the exact description text, so two descriptions
                        // that differ in any character are counted separately.
                        if (!_cBraltarSpamPreventionService.RegisterError(description))
                        {
                            // Only the first 20 characters go into the trace, or the whole text if
                            // it is shorter.
                            _logger.Trace("Repeated error is not send: " + description.Substring(0, Math.Min(20, description.Length)));
                            return;
                        }
                        // A null email and subject make the creator use the description both as
                        // the subject and for choosing the upload URL.
                        var uploadParameters = _cBraltarReportParametersCreator.Create(description, log, applicationState, null, null);

                        _logger.Info($"{nameof(SendErrorAsync)}. Sending report to {uploadParameters.Url}");
                        TryUploadSafe(uploadParameters);
                        _logger.Info($"{nameof(SendErrorAsync)}. Report sent");
                    }
                }
                finally
                {
                    CBraltarSendCompleteProvider.SendCompletedEvent.Set();
                    _logger.Info($"{nameof(SendErrorAsync)} completed");
                }
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler);
        }

        public async Task<Result> SendContactFormAsync(string email, string message, string logs)
        {
            // Unlike the error methods, this task is awaited and its Result is returned to the
            // caller.
            return await Task<Result>.Factory.StartNew(() =>
            {
                try
                {
                    lock (_syncObject)
                    {
                        // This text starts with "Troubleshooting information" and is passed as the
                        // subject, which makes the parameters provider pick the troubleshooting
                        // URL instead of the crash URL.
                        string msgDescription = "Troubleshooting information from " + email;
                        string msgError = "Contact Form - " + message;
                        // Spam counting uses the message text, so sending the same message past
                        // the limit yields an Error without any upload.
                        if (!_cBraltarSpamPreventionService.RegisterError(msgError))
                        {
                            _logger.Trace("Repeated error is not send: " + msgError.Substring(0, Math.Min(20, msgError.Length)));
                            return new Core.Tools.Tasks.Error();
                        }

                        string applicationState = "Application state is removed from miriNex mobile (CTXM-13420)";
                        // The message text fills the description slot and msgDescription fills the
                        // subject slot, so both the subject line and the URL come from
                        // msgDescription.
                        var uploadParameters = _cBraltarReportParametersCreator.Create(msgError, logs, applicationState, email, msgDescription);

                        _logger.Info($"{nameof(SendErrorAsync)}. Sending report to {uploadParameters.Url}");
                        return TryUpload(uploadParameters);
                    }
                }
                catch
                {
                    // Any exception, including one from building the parameters, becomes an Error
                    // result instead of faulting the awaited task.
                    return new Core.Tools.Tasks.Error();
                }
                finally
                {
                    CBraltarSendCompleteProvider.SendCompletedEvent.Set();
                    _logger.Info($"{nameof(SendErrorAsync)} completed");
                }
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler);
        }

        private bool IsExceptionRecognized(Exception exception)
        {
            // A warning with the exception is logged only when the recognizer claims it.
            bool result = _exceptionRecognizer.IsRecognized(exception);
            if (!result)
            {
                return false;
            }

            _logger.Warn(exception, "External exception");
            return true;
        }

        private Result TryUpload(Mobile.Infrastructure.Api.UploadingParameters.IUploadParameters uploadParameters)
        {
            // Both catch branches fall through to the next try, so any failure is retried; after
            // three failures the caller gets Error.
            for (int i = 0; i < AttemptsCount; i++)
            {
                try
                {
                    _httpPostRequestService.Upload(uploadParameters);
                    return new Core.Tools.Tasks.Ok();
                }
                catch (WebException e)
                {
                    _logger.Warn(e, "Error while uploading data. Try again");
                }
                catch (Exception e)
                {
                    _logger.Warn(e, "Error while uploading data");
                }
            }
            return new Core.Tools.Tasks.Error();
        }

        private void TryUploadSafe(Mobile.Infrastructure.Api.UploadingParameters.IUploadParameters uploadParameters)
        {
            // Only a WebException leads to another try. Any other exception ends the loop at once,
            // and after three WebExceptions the method returns silently.
            for (int i = 0; i < AttemptsCount; i++)
            {
                try
                {
                    _httpPostRequestService.Upload(uploadParameters);

                    return;
                }
                catch (WebException e)
                {
                    _logger.Warn(e, "Error while uploading data. Try again");
                }
                catch (Exception e)
                {
                    _logger.Warn(e, "Error while uploading data");
                    return;
                }
            }
        }
    }
}
