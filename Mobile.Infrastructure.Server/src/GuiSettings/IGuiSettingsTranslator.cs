/*
 * Converts the CId GUI settings protobuf response into the GUI settings model for a broker.
 */
namespace Mobile.Infrastructure.Server.GuiSettings
{
    using Core.GuiSettings.Model;
    using Core.Protobuf.CId.Messages;

    public interface IGuiSettingsTranslator
    {
        GUISettings ToDomain(ProtoCIDGetGuiSettingsRes response, string brokerName);
    }
}
