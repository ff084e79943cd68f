/*
 * GUI settings object exposing one typed settings section and an extended ready status.
 */
using Core.GuiSettings.Model;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.GuiSettings
{
    public interface IGuiSettings<TSection> : IReadyStatusProviderExtended
        where TSection : ISettingsSection
    {
        TSection Section { get; }
    }
}
