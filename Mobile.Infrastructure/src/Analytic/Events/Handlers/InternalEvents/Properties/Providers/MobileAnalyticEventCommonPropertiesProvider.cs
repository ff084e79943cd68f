/*
 * Attaches the properties shared by mobile analytic events: device model, platform, product name,
 * broker plant and name, and app version. Values are read from the injected services at the moment
 * AddPropertiesTo runs, so each event reflects the current broker configuration rather than one
 * captured at construction.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Parameters;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    [Export(InstanceKind.SingleInstancePerProcess, typeof(IAnalyticEventCommonPropertiesProvider))]
    public class MobileAnalyticEventCommonPropertiesProvider : IAnalyticEventCommonPropertiesProvider
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IPlatformNameProvider _platformNameProvider;

        public MobileAnalyticEventCommonPropertiesProvider(IDeviceInfoService deviceInfoService,
                                                           IPlatformNameProvider platformNameProvider,
                                                           IBuildConfiguration buildConfiguration,
                                                           IBrokerConfigurationRepository brokerConfigurationRepository)
        {
            _deviceInfoService = deviceInfoService;
            _platformNameProvider = platformNameProvider;
            _buildConfiguration = buildConfiguration;
            _brokerConfigurationRepository = brokerConfigurationRepository;
        }

        public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
        {
            // Six properties are appended in a fixed order: device, OS, product, plant,
            // brokerName, appVersion. Each AddProperty call returns the event for the next one.
            // None of them substitutes "unknown", so a null value from a service is stored as
            // null. CurrentBrokerConfiguration is read separately for plant and for brokerName.
            internalAnalyticEvent.AddProperty("device", _deviceInfoService.PhoneModel)
                                 .AddProperty("OS", _deviceInfoService.Platform)
                                 .AddProperty("product", _platformNameProvider.CommonName)
                                 .AddProperty("plant", _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId)
                                 .AddProperty("brokerName", _brokerConfigurationRepository.CurrentBrokerConfiguration.ImmutableSimplifiedName)
                                 .AddProperty("appVersion", _buildConfiguration.Version);
        }
    }
}
