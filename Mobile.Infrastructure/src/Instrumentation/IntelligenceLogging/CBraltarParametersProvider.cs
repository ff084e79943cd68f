using System;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    /// <summary>
    ///     Класс CBraltarParametersProvider предоставляет параметры для передачи сбоев и ошибок в CBraltar.
    /// </summary>
    public class CBraltarParametersProvider : ICBraltarParametersProvider
    {
        ///<summary>Максимальное количество повторяющихся ошибок.</summary>
        public const uint MaximumSimilarErrorsWithTestTools = 50;

        ///<summary>Максимальное количество повторяющихся ошибок</summary>
        public const uint MaximumSimilarErrorsOnProd = 5;

        private readonly string _crashUrl;
        private readonly string _troubleshootingUrl;

        /// <summary>
        ///     Создает экземпляр CBraltarParametersProvider
        /// </summary>
        /// <param name="crashUrl">URL для отправки сбоев</param>
        /// <param name="troubleshootingUrl">URL для отправки диагностической информации</param>
        /// <param name="isTestToolsEnabled">Включены ли тестовые инструменты для локальных сборок.</param>
        public CBraltarParametersProvider(string crashUrl, string troubleshootingUrl, bool isTestToolsEnabled)
        {
            _troubleshootingUrl = troubleshootingUrl;
            _crashUrl = crashUrl;
            MaximumSimilarErrorsSent = isTestToolsEnabled ? MaximumSimilarErrorsWithTestTools : MaximumSimilarErrorsOnProd;
        }

        /// <summary>
        ///     Возвращает URL для отсылки ошибки исходя из описания.
        /// </summary>
        /// <param name="description">Висходное сообщение ошибки</param>
        public string GetUrl(string description)
        {
            // The equality test is already covered by StartsWith; the prefix match is what lets
            // "Troubleshooting information from ..." from the contact form reach this URL.
            if (description == "Troubleshooting information" || description.StartsWith("Troubleshooting information"))
                return _troubleshootingUrl;
            return _crashUrl;
        }

        /// <summary>
        ///     Максимальное количество повторяющихся ошибок.
        /// </summary>
        public uint MaximumSimilarErrorsSent { get; }
    }
}
