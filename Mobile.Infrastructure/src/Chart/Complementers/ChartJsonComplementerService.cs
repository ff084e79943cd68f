/*
 * Runs every injected IChartJsonComplementer on one ChartJson, lowest Order first, with each step
 * changing the same object in place. The order is fixed once at construction.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Infrastructure.Chart.Complementers
{
    [Export(InstanceKind.Transient, typeof(IChartJsonComplementerService))]
    public class ChartJsonComplementerService : IChartJsonComplementerService
    {
        private readonly IChartJsonComplementer[] _chartJsonComplementers;

        public ChartJsonComplementerService(IEnumerable<IChartJsonComplementer> chartJsonComplementers)
        {
            // OrderBy is a stable sort, so complementers with the same Order run in the order the
            // enumerable supplied them.
            _chartJsonComplementers = chartJsonComplementers.OrderBy(x => x.Order)
                .ToArray();
        }

        public void Complement(ChartJson chartJson)
        {
            // A null chart is ignored rather than passed to complementers that would dereference
            // it.
            if (chartJson == null)
            {
                return;
            }

            foreach (var chartJsonComplementer in _chartJsonComplementers)
            {
                chartJsonComplementer.Complement(chartJson);
            }
        }
    }
}
