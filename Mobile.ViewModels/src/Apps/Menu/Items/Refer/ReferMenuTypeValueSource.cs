/*
 * Works out which refer menu variant applies, from the introducing-brokers GUI settings section
 * and the current broker configuration. The constructor routes the broker-configuration change
 * event and the settings readiness event to the inherited Invalidate. Dispose detaches both before
 * base disposal. CalculateValue reads both sources on each recalculation.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Mobile.Domain.Parameters;
using Mobile.Domain.Repositories;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.Menu.Items.Refer
{
    [Export(InstanceKind.AlwaysNew, typeof(IReferMenuTypeValueSource))]
    public sealed class ReferMenuTypeValueSource :
        ValueSourcePerDependency<ReferMenuType>,
        IReferMenuTypeValueSource
    {
        public ReferMenuTypeValueSource(IBrokerConfigurationRepository brokerConfigurationRepository,
            ICIdGuiSettingsStorage guiSettingsStorage)
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _guiSettingsStorage = guiSettingsStorage;
            // Either a broker switch or a change in settings readiness can change the result, so
            // both events route to the same invalidation.
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += Invalidate;
            _guiSettingsStorage.IsReadyChanged += Invalidate;
        }

        public override void Dispose()
        {
            // Mirrors the two constructor subscriptions, so the repository and storage no longer
            // call into this disposed instance.
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= Invalidate;
            _guiSettingsStorage.IsReadyChanged -= Invalidate;
            base.Dispose();
        }

        /// <summary>
        /// Order matters: the partner center setting takes precedence over the broker flag. An
        /// enabled partner center gives ReferralProgram. Otherwise ShowRefer false gives None, and
        /// ShowRefer true gives SimpleShare.
        /// </summary>
        protected override ReferMenuType CalculateValue()
        {
            var guiSettingsSection = _guiSettingsStorage.GetSection<Core.GuiSettings.Model.IntroducingBrokersSettingsSection>();

            if (guiSettingsSection.EnablePartnerCenter)
            {
                return ReferMenuType.ReferralProgram;
            }

            // Despite its name, this local holds the broker's ShowRefer flag, and it is read only
            // when the partner center is disabled.
            var partnerCenterIsVisible = _brokerConfigurationRepository.CurrentBrokerConfiguration.ShowRefer;
            if (!partnerCenterIsVisible)
            {
                return ReferMenuType.None;
            }

            return ReferMenuType.SimpleShare;
        }

        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICIdGuiSettingsStorage _guiSettingsStorage;
    }
}
