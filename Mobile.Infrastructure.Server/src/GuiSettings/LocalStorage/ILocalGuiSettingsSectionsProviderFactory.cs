/*
 * Creates a local GUI settings sections provider for one simplified broker name.
 */
namespace Mobile.Infrastructure.Server.GuiSettings.LocalStorage
{
    using Domain.GuiSettings;

    public interface ILocalGuiSettingsSectionsProviderFactory
    {
        ILocalGuiSettingsSectionsProvider Create(string simplifiedBrokerName);
    }
}
