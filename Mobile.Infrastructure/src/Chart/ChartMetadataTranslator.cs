/*
 * Maps a protobuf chart metadata message onto the domain ChartMetadata. It copies uuid, workspace,
 * shared flag and custom data, and converts the last-update timestamp from Unix milliseconds to a
 * DateTime.
 */
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Time;
using Mobile.Domain.Chart;

namespace Mobile.Infrastructure.Chart
{
    [ExportTo(typeof(IChartMetadataTranslator))]
    public class ChartMetadataTranslator : IChartMetadataTranslator
    {
        public IChartMetadata Translate(ProtoSLChartMetadata protoChartMetadata)
        {
            return new ChartMetadata(
                protoChartMetadata.Uuid,
                protoChartMetadata.Workspace,
                protoChartMetadata.Shared,
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoChartMetadata.UtcLastUpdateTimestamp),
                protoChartMetadata.CustomData
            );
        }
    }
}
