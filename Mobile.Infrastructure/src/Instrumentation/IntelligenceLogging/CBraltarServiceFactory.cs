/*
 * Passes the container-supplied build configuration and lazily resolved services to the shared
 * MobileIntelligenceServiceFactory instance whenever a report service is requested. Six
 * dependencies arrive wrapped in Lazy, so none of them is constructed together with this factory.
 * Each one is resolved at the first Create call, and because Lazy caches its Value, later calls
 * reuse the same object.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Exceptions;
using Core.Tools.Application.Instrumentation;
using Core.Tools.Application.Instrumentation.Performance;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Instrumentation.IntelligenceLogging;
using Mobile.Infrastructure.Instrumentation.ExceptionRecognizer;
using System;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    /// <summary>
    /// Registered with the container under the ICBraltarServiceFactory contract, which is how
    /// consumers obtain it.
    /// </summary>
    [Export(typeof(ICBraltarServiceFactory))]
    public class CBraltarServiceFactory : ICBraltarServiceFactory
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly Lazy<IExceptionRecognizer> _exceptionRecognizerLazy;
        private readonly Lazy<IExceptionSerializer> _exceptionSerializerLazy;
        private readonly Lazy<IHashCodeCalculator> _hashCodeCalculatorLazy;
        private readonly Lazy<IMemoryStatusService> _memoryStatusServiceLazy;
        private readonly Lazy<IOperationSystemInfoProvider> _operationSystemInfoProviderLazy;
        private readonly Lazy<IUserMachineIdProvider> _userMachineIdProviderLazy;

        public CBraltarServiceFactory(IBuildConfiguration buildConfiguration,
            Lazy<IUserMachineIdProvider> userMachineIdProviderLazy,
            Lazy<IMemoryStatusService> memoryStatusServiceLazy,
            Lazy<IHashCodeCalculator> hashCodeCalculatorLazy,
            Lazy<IExceptionSerializer> exceptionSerializerLazy,
            Lazy<IOperationSystemInfoProvider> operationSystemInfoProviderLazy,
            Lazy<IExceptionRecognizer> exceptionRecognizerLazy)
        {
            _buildConfiguration = buildConfiguration;
            _userMachineIdProviderLazy = userMachineIdProviderLazy;
            _memoryStatusServiceLazy = memoryStatusServiceLazy;
            _hashCodeCalculatorLazy = hashCodeCalculatorLazy;
            _exceptionSerializerLazy = exceptionSerializerLazy;
            _operationSystemInfoProviderLazy = operationSystemInfoProviderLazy;
            _exceptionRecognizerLazy = exceptionRecognizerLazy;
        }

        public ICBraltarService Create()
        {
            // Reading each Value here can construct that service for the first time, so an
            // exception from its construction surfaces from this Create call.
            return MobileIntelligenceServiceFactory.Instance.Create(
                _buildConfiguration,
                _userMachineIdProviderLazy.Value,
                _memoryStatusServiceLazy.Value,
                _hashCodeCalculatorLazy.Value,
                _exceptionSerializerLazy.Value,
                _operationSystemInfoProviderLazy.Value,
                _exceptionRecognizerLazy.Value);
        }
    }
}
