/*
 * A step that changes a ChartJson in place, since it returns nothing, and exposes an integer
 * Order.
 */
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Infrastructure.Chart.Complementers
{
	public interface IChartJsonComplementer
	{
		int Order { get; }

		void Complement(ChartJson chartJson);
	}
}
