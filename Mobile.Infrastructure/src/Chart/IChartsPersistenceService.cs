/*
 * Stores charts by name asynchronously: load, save from a ChartJson or from raw JSON text, and
 * delete.
 */
using System.Threading.Tasks;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Infrastructure.Chart
{
	public interface IChartsPersistenceService
	{
		Task<ChartJson> LoadChart(string name);
		
		Task SaveChart(string name, ChartJson chartJson);
		
		Task SaveChart(string name, string jsonText);

		Task DeleteChart(string name);
	}
}
