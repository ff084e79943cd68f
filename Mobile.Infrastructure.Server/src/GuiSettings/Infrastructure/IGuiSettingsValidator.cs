/*
 * Validates GUI settings for a broker, signalling failure by throwing instead of returning a
 * value.
 */
namespace Mobile.Infrastructure.Server.GuiSettings.Infrastructure
{
    using Core.GuiSettings.Model;

    public interface IGuiSettingsValidator
    {
        void ThrowExceptionIfNotValid(GUISettings settings, string brokerName);
    }
}
