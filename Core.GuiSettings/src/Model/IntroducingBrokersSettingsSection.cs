/*
 * Partner settings: whether the partner centre and the agreement are enabled, plus the agreement
 * page address.
 */
namespace Core.GuiSettings.Model
{
    public class IntroducingBrokersSettingsSection : ISettingsSection
    {
        public bool EnablePartnerCenter { get; set; }
        public bool EnablePartnerAgreement { get; set; }
        public string PartnerAgreementUrl { get; set; }
    }
}
