/*
 * Creates a fresh InMemoryGuiSettingsSectionsProvider on every call, passing the settings and the
 * caller's version straight through; it holds no state and caches nothing.
 */
using Core.Container.Attributes;
using Core.GuiSettings.Model;

namespace Mobile.Infrastructure.Server.GuiSettings
{
    [Export(InstanceKind.MultipleInstance, typeof(IInMemoryGuiSettingsSectionsProviderFactory))]
    public class InMemoryGuiSettingsSectionsProviderFactory : IInMemoryGuiSettingsSectionsProviderFactory
    {
        public IGuiSettingsSectionsProvider Create(GUISettings settings, string version)
        {
            return new InMemoryGuiSettingsSectionsProvider(settings, version);
        }
    }
}
