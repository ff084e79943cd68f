/*
 * Wires a CBraltarService graph from the build configuration and the services passed in, creating
 * the remaining concrete classes on the spot. One HttpRequestParameters object serves both the
 * common parameters creator and the POST request service. One parameters provider and one error
 * composer are shared by report creation, common parameters and spam prevention. Every Create call
 * builds a fresh graph.
 */
using System.Threading.Tasks;
using Core.Tools.Application.Exceptions;
using Core.Tools.Application.Instrumentation;
using Core.Tools.Application.Instrumentation.Performance;
using Mobile.Domain;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Instrumentation.IntelligenceLogging;
using Mobile.Infrastructure.Connection;
using Mobile.Infrastructure.Http;
using Mobile.Infrastructure.Instrumentation.ExceptionRecognizer;
using Mobile.Infrastructure.Services;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    /// <summary>
    /// Builds the CBraltar error-report service by hand, so it can exist before the container
    /// (logging is set up from it during startup).
    /// </summary>
    public sealed class MobileIntelligenceServiceFactory
    {
        /// <summary>
        /// This is the single instance; the private constructor stops others from being made, and
        /// the factory holds no state.
        /// </summary>
        public static readonly MobileIntelligenceServiceFactory Instance = new MobileIntelligenceServiceFactory();

        private MobileIntelligenceServiceFactory()
        {
        }

        public ICBraltarService Create(IBuildConfiguration buildConfiguration,
            IUserMachineIdProvider userMachineIdProvider,
            IMemoryStatusService memoryStatusService,
            IHashCodeCalculator hashCodeCalculator,
            IExceptionSerializer exceptionSerializer,
            IOperationSystemInfoProvider operationSystemInfoProvider,
            IExceptionRecognizer exceptionRecognizer)
        {
            // This object goes to both the common parameters creator and the HTTP POST service, so
            // both use the same request parameters.
            var httpRequestParameters = new HttpRequestParameters();
            var parametersProvider = new CBraltarParametersProvider(buildConfiguration.CBraltarUrl,
                buildConfiguration.CBraltarTroubleshootingUrl, buildConfiguration.ShowTestTools);
            var errorComposer = new CBraltarErrorComposer(new CBraltarRepositoryNameProvider(buildConfiguration), exceptionSerializer);
            var commonParametersCreator = new CBraltarCommonParametersCreator(buildConfiguration, httpRequestParameters,
                new ZipArchiverService(), userMachineIdProvider, operationSystemInfoProvider, new TimeZoneInfoProvider(),
                memoryStatusService, errorComposer);

            return new CBraltarService(
                new HttpPostRequestService(httpRequestParameters, new EmptyHttpProxyProvider()),
                new CBraltarReportParametersCreator(parametersProvider, commonParametersCreator, errorComposer),
                new CBraltarSpamPreventionService(parametersProvider, hashCodeCalculator),
                TaskScheduler.Default,
                exceptionRecognizer);
        }
    }
}
