/*
 * A jurisdiction section that declares no settings of its own.
 */
namespace Core.GuiSettings.Model
{
    public class JurisdictionSection : ISettingsSection
    {
    }
}
