using Core.GuiSettings.Model;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Repositories
{
    /// <summary>
    /// The GUI settings of the current broker; ready once a sections provider has been set.
    /// </summary>
    public interface ICIdGuiSettingsStorage : IReadyStatusProvider
    {
        T GetSection<T>() where T : ISettingsSection;

        void SetSectionProvider(IGuiSettingsSectionsProvider sectionsProvider);
    }
}
