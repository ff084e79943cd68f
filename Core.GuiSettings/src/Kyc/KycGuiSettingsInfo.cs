/*
 * Pairs a KycGuiSettings object with a version string; neither is checked or given a default.
 */
namespace Core.GuiSettings.Kyc
{
    public class KycGuiSettingsInfo
    {
        public string Version { get; set; }
        public KycGuiSettings Settings { get; set; }
    }
}
