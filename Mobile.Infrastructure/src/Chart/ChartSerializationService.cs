/*
 * Converts ChartJson to and from JSON text with Newtonsoft.Json default settings; ChartRepository
 * deserializes chart text downloaded from the server with it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Chart.JsonObjects;
using Newtonsoft.Json;

namespace Mobile.Infrastructure.Chart
{
    [ExportTo(typeof(IChartSerializationService))]
    public class ChartSerializationService : IChartSerializationService
    {
        public string Serialize(ChartJson chartJson)
        {
            return JsonConvert.SerializeObject(chartJson);
        }

        public ChartJson Deserialize(string json)
        {
            return JsonConvert.DeserializeObject<ChartJson>(json);
        }
    }
}
