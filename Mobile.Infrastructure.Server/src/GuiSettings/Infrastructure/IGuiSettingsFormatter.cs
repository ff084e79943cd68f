/*
 * Generic byte serializer for any settings type implementing IGuiSettings, with Serialize and
 * Deserialize as a pair.
 */
namespace Mobile.Infrastructure.Server.GuiSettings.Infrastructure
{
    using Core.GuiSettings.Model;

    public interface IGuiSettingsFormatter<TGuiSettings> where TGuiSettings : IGuiSettings
    {
        byte[] Serialize(TGuiSettings guiSettings);
        TGuiSettings Deserialize(byte[] bytes);
    }
}
