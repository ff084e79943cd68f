/*
 * Locally stored settings provider with a stored version and an emptiness flag, initialization
 * task, async store of version plus settings, and on-demand loading.
 */
using System.Threading.Tasks;
using Core.GuiSettings.Model;

namespace Mobile.Domain.GuiSettings
{
    public interface ILocalGuiSettingsSectionsProvider : IGuiSettingsSectionsProvider
    {
        string Version { get; }

        bool IsEmpty { get; }

        Task InitializationTask();

        Task StoreAsync(
            string version,
            Core.GuiSettings.Model.GUISettings guiSettings);

        void LoadIfRequired();
    }
}
