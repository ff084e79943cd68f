using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Repositories;

namespace Mobile.Infrastructure.Server.Connection.CId.GuiSettings
{
    /// <summary>
    /// The GUI settings of the current broker, read from the sections provider last set (before
    /// any, from the settings the build embeds for its own broker); ready from the first provider on.
    /// </summary>
    [Export(InstanceKind.PerApplicationSinglton, typeof(ICIdGuiSettingsStorage))]
    public sealed class CIdGuiSettingsStorage : ReadyStatusProviderBase, ICIdGuiSettingsStorage
    {
        private IGuiSettingsSectionsProvider _sectionsProvider;
        private readonly IEmbeddedCrossBrokerGuiSettingsStorage _embeddedStorage;

        public CIdGuiSettingsStorage(IEmbeddedCrossBrokerGuiSettingsStorage embeddedStorage) : base(ThreadKind.Main)
        {
            _embeddedStorage = embeddedStorage;
        }

        public T GetSection<T>() where T : ISettingsSection
        {
            return (T)(_sectionsProvider ?? _embeddedStorage.GetOriginalBrokerGuiSectionsProvider()).GetSection(typeof(T));
        }

        public void SetSectionProvider(IGuiSettingsSectionsProvider sectionsProvider)
        {
            _sectionsProvider = sectionsProvider;
            IsReady = sectionsProvider != null;
        }
    }
}
