using Mobile.Domain.JsonSerialization;

namespace Mobile.Domain.GuiSettings
{
    /// <summary>The JSON serializer used for GUI settings.</summary>
    public interface IGuiSettingsSerializationService : IJsonSerializationService
    {
    }
}
