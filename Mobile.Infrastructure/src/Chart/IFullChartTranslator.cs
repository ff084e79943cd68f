/*
 * Converts a protobuf ProtoSLChart into an IFullChart.
 */
using Core.Protobuf.Social;

namespace Mobile.Infrastructure.Chart
{
	public interface IFullChartTranslator
	{
		IFullChart Translate(ProtoSLChart protoChart);
	}
}
