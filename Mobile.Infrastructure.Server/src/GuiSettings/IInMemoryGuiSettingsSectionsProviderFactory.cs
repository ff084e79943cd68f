/*
 * Builds a GUI settings sections provider from a settings object and a version string.
 */
namespace Mobile.Infrastructure.Server.GuiSettings
{
    using Core.GuiSettings.Model;

    public interface IInMemoryGuiSettingsSectionsProviderFactory
    {
        IGuiSettingsSectionsProvider Create(GUISettings settings, string version);
    }
}
