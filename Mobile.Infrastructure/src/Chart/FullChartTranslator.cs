/*
 * Converts a protobuf chart into a FullChart. The metadata goes through the injected metadata
 * translator, and ChartData is passed on unchanged as the JSON string.
 */
using Core.Container.Attributes;
using Core.Protobuf.Social;

namespace Mobile.Infrastructure.Chart
{
    [Export(typeof(IFullChartTranslator))]
    public class FullChartTranslator : IFullChartTranslator
    {
        private readonly IChartMetadataTranslator _chartMetadataTranslator;

        public FullChartTranslator(IChartMetadataTranslator chartMetadataTranslator)
        {
            _chartMetadataTranslator = chartMetadataTranslator;
        }

        public IFullChart Translate(ProtoSLChart protoChart)
        {
            return new FullChart(_chartMetadataTranslator.Translate(protoChart.Metadata), protoChart.ChartData);
        }
    }
}
