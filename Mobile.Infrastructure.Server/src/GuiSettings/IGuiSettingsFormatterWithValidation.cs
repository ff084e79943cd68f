/*
 * Deserializes raw bytes into GUI settings, with the broker name passed alongside.
 */
namespace Mobile.Infrastructure.Server.GuiSettings
{
    using Core.GuiSettings.Model;

    public interface IGuiSettingsFormatterWithValidation
    {
        GUISettings Deserialize(byte[] bytes, string brokerName);
    }
}
