/*
 * A settings section that holds only a contact email address.
 */
namespace Core.GuiSettings.Model
{
    public class ContactInformation : ISettingsSection
    {
        public string ContactEmail { get; set; }
    }
}
