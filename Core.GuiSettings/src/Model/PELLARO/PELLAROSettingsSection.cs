/*
 * PELLARO section: the pages for creating a first live or demo account and the method used for
 * that first account.
 */
namespace Core.GuiSettings.Model.PELLARO
{
    public class PELLAROSettingsSection : ISettingsSection
    {
        public string CreateFirstLiveAccountUrl { get; set; }
        public string CreateFirstDemoAccountUrl { get; set; }
        public FirstAccountCreationMethod FirstAccountCreationMethod { get; set; }
    }
}
