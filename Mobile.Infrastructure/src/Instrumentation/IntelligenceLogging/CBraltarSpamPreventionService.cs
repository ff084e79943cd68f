using System;
using Core.Tools.Application.Exceptions;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    /// <summary>
    ///     Класс CBraltarSpamPreventionService предоставляет методы для регистрации действий по отправке различных сообщений
    ///     об ошибках чтобы, избежать слишком большого количества однообразных сообщений.
    /// </summary>
    public class CBraltarSpamPreventionService : ICBraltarSpamPreventionService
    {
        private readonly InstanceCounter<string> _errorsCounter;
        private readonly InstanceCounter<string> _exceptionsCounter;
        private readonly IHashCodeCalculator _hashCodeCalculator;
        private readonly uint _maxSentCount;

        /// <summary>
        ///     Создает экземпляр CBraltarSpamPreventionService.
        /// </summary>
        /// <param name="cBraltarParametersProvider">Максимальное количество одинаковых сообщений об ошибках.</param>
        /// <param name="hashCodeCalculator">нструмент для создания хэшкода исключений.</param>
        public CBraltarSpamPreventionService(ICBraltarParametersProvider cBraltarParametersProvider,
            IHashCodeCalculator hashCodeCalculator)
        {
            _maxSentCount = cBraltarParametersProvider.MaximumSimilarErrorsSent;
            _hashCodeCalculator = hashCodeCalculator;
            _exceptionsCounter = new InstanceCounter<string>();
            _errorsCounter = new InstanceCounter<string>();
        }

        /// <summary>
        ///     Регистрация очередной ошибки и проверка необходимости отправки письма с ошибкой.
        /// </summary>
        /// <param name="error">Ошибка.</param>
        /// <returns>Возвращает true, если необходимо отправить письмо с ошибкой, иначе false.</returns>
        public bool RegisterError(string error)
        {
            uint errorCount = _errorsCounter.Count(error);
            // The count includes the current call, so with a limit of 5 calls one to five return
            // true and the sixth returns false.
            return errorCount <= _maxSentCount;
        }

        /// <summary>
        ///     Регистрация очередного исключения и проверка необходимости отправки письма с исключением.
        /// </summary>
        /// <param name="exception">Исключение.</param>
        /// <returns>Возвращает true, если необходимо отправить письмо с исключением, иначе false.</returns>
        public bool RegisterException(Exception exception)
        {
            // Exceptions count as the same when their calculated hash codes match, not when they
            // are the same reference.
            string exceptionHashCode = _hashCodeCalculator.CalculateHashCode(exception);
            uint exceptionCount = _exceptionsCounter.Count(exceptionHashCode);
            return exceptionCount <= _maxSentCount;
        }
    }
}
