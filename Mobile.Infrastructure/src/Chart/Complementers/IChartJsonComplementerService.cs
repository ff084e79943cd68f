/*
 * Single entry point that completes a ChartJson in place, since it returns nothing.
 */
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Infrastructure.Chart.Complementers
{
	public interface IChartJsonComplementerService
	{
		void Complement(ChartJson chartJson);
	}
}
