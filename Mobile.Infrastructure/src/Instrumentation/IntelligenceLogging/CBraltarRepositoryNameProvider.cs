using Mobile.Domain.Application.Configuration;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    /// <summary>
    /// Класс <see cref="CBraltarRepositoryNameProvider"/> предоставляет имя репозиторию (prod, dev и т.д.) в CBraltar для передачи сбоев и ошибок.
    /// </summary>
    public class CBraltarRepositoryNameProvider : ICBraltarRepositoryNameProvider
    {
        private readonly IBuildConfiguration _buildConfiguration;

        /// <summary>
        /// Создает экземпляр CBraltarRepositoryNameProvider
        /// </summary>
        /// <param name="buildConfiguration">Конфигурация сборки приложения</param>
        public CBraltarRepositoryNameProvider(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        /// <summary>
        /// Создает имя репозитория для метки ошибки
        /// </summary>
        /// <returns>имя репозитория</returns>
        public string GetRepositoryName()
        {
            var repositoryNameBuilder = new System.Text.StringBuilder();

            // Any broker name other than Development or Consolidation is labelled PROD. A local
            // build gets a suffix, for example "DEV_LOCAL".
            repositoryNameBuilder.Append(_buildConfiguration.OriginalBrokerName switch { "Development" => "DEV", "Consolidation" => "CONS", _ => "PROD" });
            if (_buildConfiguration.IsLocalBuild)
            {
                repositoryNameBuilder.Append($"_LOCAL");
            }
            return repositoryNameBuilder.ToString();
        }

        /// <summary>
        /// Получить текущую версию приложения (две компоненты)
        /// </summary>
        public string GetShortApplicationVersion()
        {
            return _buildConfiguration.TwoComponentVersion;
        }
    }
}
