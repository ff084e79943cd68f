/*
 * Reuses the base JSON serialization service and adds GuiSettingsTimeFrameConverter to its
 * settings, so unreadable time-frame values become UndefinedValue.
 */
using Mobile.Domain.GuiSettings;
using Mobile.Infrastructure.Server.JsonSerialization;

namespace Mobile.Infrastructure.Server.GuiSettings.Infrastructure
{
    public class GuiSettingsSerializationService : JsonSerializationService, IGuiSettingsSerializationService
    {
        public GuiSettingsSerializationService()
        {
            JsonSerializerSettings.Converters.Add(new GuiSettingsTimeFrameConverter());
        }
    }
}
