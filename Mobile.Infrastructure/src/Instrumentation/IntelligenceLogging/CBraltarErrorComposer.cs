using System;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    /// <summary>
    ///     Класс CBraltarErrorComposer предоставляет методы для автоматического построения параметров запроса.
    /// </summary>
    public class CBraltarErrorComposer : ICBraltarErrorComposer
    {
        private readonly IExceptionSerializer _exceptionSerializer;
        private readonly ICBraltarRepositoryNameProvider _repositoryNameProvider;

        /// <summary>
        ///     Создает экземпляр CBraltarErrorComposer.
        /// </summary>
        /// <param name="repositoryNameProvider">Компонент предоставляющий имя репозиторию (prod, dev и т.д.)</param>
        /// <param name="exceptionSerializer">Экземпляp IExceptionSerializer</param>
        public CBraltarErrorComposer(ICBraltarRepositoryNameProvider repositoryNameProvider,
            IExceptionSerializer exceptionSerializer)
        {
            _repositoryNameProvider = repositoryNameProvider;
            _exceptionSerializer = exceptionSerializer;
        }

        /// <summary>
        ///     Создает значение параметра Exception
        /// </summary>
        /// <param name="exception">Экземпляр ошибкой</param>
        /// <returns>Значение параметра Exception</returns>
        public string ComposeExceptionParameter(Exception exception)
        {
            string title = _exceptionSerializer.ComposeTitle(exception);
            string exceptionParameter = $"{title}{Environment.NewLine}{Environment.NewLine}{exception}";
            return exceptionParameter;
        }

        /// <summary>
        ///     Создает значение заголовка в email-письме
        /// </summary>
        /// <param name="description">Краткое описание ошибки.</param>
        /// <returns>Значение заголовка в email-письме</returns>
        public string ComposeErrorSubject(string description)
        {
            string repositoryName = _repositoryNameProvider.GetRepositoryName();
            string applicationVersion = _repositoryNameProvider.GetShortApplicationVersion();
            return $"{repositoryName}, miriNex {applicationVersion}: {description}";
        }

        /// <summary>
        ///     Создание содержимого заголовка в email-письме, для ошибок службы cBraltar.
        /// </summary>
        /// <param name="exception">Рекомендуется указывать внутреннее исключение, в котором произошло необработанное исключение.</param>
        /// <returns>Содержимое заголовка в email-письме</returns>
        /// <example>"PROD miriNex 2.8: NullReferenceException #B5026F6333"</example>
        public string ComposeSubjectForException(Exception exception)
        {
            string hashCode = _exceptionSerializer.ComposeHashCode(exception);
            string repositoryName = _repositoryNameProvider.GetRepositoryName();
            string applicationVersion = _repositoryNameProvider.GetShortApplicationVersion();
            return $"{repositoryName} miriNex {applicationVersion}: {exception.GetType().Name} {hashCode}";
        }
    }
}
