/*
 * Supplies a settings section by its type, together with the document's header info.
 */
using System;

namespace Core.GuiSettings.Model
{
    public interface IGuiSettingsSectionsProvider
    {
        ISettingsSection GetSection(Type sectionType);

        GUISettingsInfo Info { get; }
    }
}
