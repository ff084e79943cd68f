/*
 * Returns the locally stored GUI settings sections provider for a simplified broker name.
 */
namespace Mobile.Domain.GuiSettings
{
    public interface ILocalCrossBrokerGuiSettingsStorage
    {
        ILocalGuiSettingsSectionsProvider GetSettingsSectionsProviderForBroker(string simplifiedBrokerName);
    }
}
