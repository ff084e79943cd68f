using Core.GuiSettings.Model;

namespace Core.GuiSettings.Kyc
{
    /// <summary>
    /// KYC settings document. A new instance carries an empty per-country section, so readers
    /// see every KYC step as disabled until settings arrive.
    /// </summary>
    public class KycGuiSettings : IGuiSettings
    {
        public KycPerCountrySettingsSection KycPerCountrySettingsSection { get; set; } = new KycPerCountrySettingsSection();

        public KycLocalizedExplanationSettingsSection KycLocalizedExplanationSettingsSection { get; set; } = new KycLocalizedExplanationSettingsSection();
    }
}
