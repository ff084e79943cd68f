/*
 * Builds a domain shared chart either from a full protobuf shared chart or from an id plus a
 * parameters response.
 */
using Core.Protobuf.Social;
using Mobile.Domain.Chart.SharedCharts;

namespace Mobile.Infrastructure.Chart.SharedCharts
{
	public interface ISharedChartTranslator
	{
		ISharedChart Translate(ProtoSLSharedChart protoSharedChart);

		ISharedChart TranslateParameters(long id, ProtoSLSharedChartParametersRes protoSharedChartParametersRes);
	}
}
