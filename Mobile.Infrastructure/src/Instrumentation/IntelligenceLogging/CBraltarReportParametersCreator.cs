using System;
using Mobile.Infrastructure.Api.UploadingParameters;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    /// <summary>
    ///     Класс CBraltarReportParametersCreator предоставляет фабричные методы для создания параметров запроса в CBraltar на отправку сбоя или ошибки.
    /// </summary>
    public sealed class CBraltarReportParametersCreator : ICBraltarReportParametersCreator
    {
        private readonly ICBraltarCommonParametersCreator _commonParametersCreator;
        private readonly ICBraltarErrorComposer _errorComposer;
        private readonly ICBraltarParametersProvider _parametersProvider;

        /// <summary>
        ///     Создает экземпляр CBraltarReportParametersCreator.
        /// </summary>
        /// <param name="parametersProvider">Предоставляет параметры для передачи сбоев и ошибок в CBraltar.</param>
        /// <param name="commonParametersCreator">Создает общие параметры запроса.</param>
        /// <param name="errorComposer">Строит отображаемые значения параметров запроса.</param>
        public CBraltarReportParametersCreator(ICBraltarParametersProvider parametersProvider,
            ICBraltarCommonParametersCreator commonParametersCreator, ICBraltarErrorComposer errorComposer)
        {
            _parametersProvider = parametersProvider;
            _commonParametersCreator = commonParametersCreator;
            _errorComposer = errorComposer;
        }

        /// <summary>
        ///     Создает параметры запроса об исключении.
        /// </summary>
        /// <param name="exception">Исходное исключение</param>
        /// <param name="description">Краткое описание ошибки.</param>
        /// <param name="log">Данные, записанные в логе на момент исключения.</param>
        /// <param name="applicationState">Состояние приложения на момент исключения.</param>
        /// <returns>Параметры запроса.</returns>
        public IUploadParameters Create(Exception exception, string description, string log, string applicationState)
        {
            // The subject and the exception field are built from the unwrapped exception, so the
            // hash and type name come from the inner exception and not from its wrapper.
            Exception realException = exception.GetRealException();
            string emailSubject = _errorComposer.ComposeSubjectForException(realException);

            return CreateUploadExceptionParameters(realException, description, log, emailSubject, applicationState);
        }

        /// <summary>
        ///     Создает параметры запроса об ошибке.
        /// </summary>
        /// <param name="description">Краткое описание ошибки.</param>
        /// <param name="log">Данные, записанные в логе на момент исключения.</param>
        /// <param name="applicationState">Состояние приложения на момент исключения.</param>
        /// <param name="subject"> Расширенная метка ошибки для переопределения стандартной, описанной в <see cref="CBraltarRepositoryNameProvider.GetRepositoryName"/></param>
        /// <returns>Параметры запроса.</returns>
        public IUploadParameters Create(string description, string log, string applicationState, string email, string subject)
        {
            // The subject line uses the given subject when one is supplied, and falls back to the
            // description when it is null.
            string emailSubject = _errorComposer.ComposeErrorSubject(subject ?? description);

            return CreateUploadErrorParameters(description, log, emailSubject, applicationState, email, subject);
        }

        private CBraltarReportParameters CreateUploadExceptionParameters(Exception realException,
            string description, string log, string emailSubject, string applicationState)
        {
            var indices = CBraltarReportKeyIndices.ExceptionReportIndices;
            var createForException = _commonParametersCreator.CreateForException(indices, description, log, emailSubject,
                applicationState, realException);
            return new CBraltarReportParameters(GetUrl(description), createForException);
        }

        private CBraltarReportParameters CreateUploadErrorParameters(string description, string log, string errorSubject,
            string applicationState, string email, string subject)
        {
            var indices = CBraltarReportKeyIndices.ErrorReportIndices;
            var createForException = _commonParametersCreator.CreateForError(indices, description, log, errorSubject,
                applicationState, email);
            // The URL follows the same rule as the subject. The contact form passes
            // "Troubleshooting information from ..." as its subject, and that routes the message
            // to the troubleshooting URL.
            return new CBraltarReportParameters(GetUrl(subject ?? description), createForException);
        }

        private string GetUrl(string description)
        {
            return _parametersProvider.GetUrl(description);
        }
    }
}
