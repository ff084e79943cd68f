/*
 * Builds SharedChart domain objects from protobuf messages and keeps only the id and the title. A
 * search entry carries its own id, while a parameters reply does not, so the caller supplies that
 * id.
 */
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Mobile.Domain.Chart.SharedCharts;

namespace Mobile.Infrastructure.Chart.SharedCharts
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(ISharedChartTranslator))]
    public class SharedChartTranslator : ISharedChartTranslator
    {
        public ISharedChart Translate(ProtoSLSharedChart protoSharedChart)
        {
            return new SharedChart(protoSharedChart.SharedChartId, protoSharedChart.Title);
        }

        public ISharedChart TranslateParameters(long id, ProtoSLSharedChartParametersRes protoSharedChartParametersRes)
        {
            return new SharedChart(id, protoSharedChartParametersRes.Title);
        }
    }
}
