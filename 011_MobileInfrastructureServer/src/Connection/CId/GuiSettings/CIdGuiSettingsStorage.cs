using System;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories;

namespace Mobile.Infrastructure.Server.Connection.CId.GuiSettings
{
    /// <summary>
    /// The GUI settings of the current broker, read from the sections provider last set; ready
    /// from the first provider on.
    /// </summary>
    [Export(InstanceKind.PerApplicationSinglton, typeof(ICIdGuiSettingsStorage))]
    public sealed class CIdGuiSettingsStorage : ReadyStatusProviderBase, ICIdGuiSettingsStorage
    {
        private IGuiSettingsSectionsProvider _sectionsProvider;

        public CIdGuiSettingsStorage() : base(ThreadKind.Main)
        {
        }

        public T GetSection<T>() where T : ISettingsSection
        {
            if (_sectionsProvider == null)
            {
                throw new InvalidOperationException("GUI settings are read before they are loaded");
            }

            return (T)_sectionsProvider.GetSection(typeof(T));
        }

        public void SetSectionProvider(IGuiSettingsSectionsProvider sectionsProvider)
        {
            _sectionsProvider = sectionsProvider;
            IsReady = sectionsProvider != null;
        }
    }
}
