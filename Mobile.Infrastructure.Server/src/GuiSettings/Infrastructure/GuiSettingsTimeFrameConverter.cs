/*
 * A string enum converter that, as CanConvert shows, applies only to GuiSettingsTimeFrame. When
 * the base conversion throws for any reason, such as an unknown name, reading returns
 * GuiSettingsTimeFrame.UndefinedValue instead, so one bad time frame does not fail the whole
 * document. Writing is left to StringEnumConverter.
 */
using System;
using Core.GuiSettings.Model.ChartSettings;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Mobile.Infrastructure.Server.GuiSettings.Infrastructure
{
    internal class GuiSettingsTimeFrameConverter : StringEnumConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                return base.ReadJson(reader, objectType, existingValue, serializer);
            }
            catch (Exception)
            {
                return GuiSettingsTimeFrame.UndefinedValue;
            }
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(GuiSettingsTimeFrame);
        }
    }
}
