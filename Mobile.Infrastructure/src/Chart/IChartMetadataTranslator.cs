/*
 * Converts protobuf ProtoSLChartMetadata into the domain IChartMetadata.
 */
using Core.Protobuf.Social;
using Mobile.Domain.Chart;

namespace Mobile.Infrastructure.Chart
{
	public interface IChartMetadataTranslator
	{
		IChartMetadata Translate(ProtoSLChartMetadata protoChartMetadata);
	}
}
