/*
 * A shared chart identified by a numeric id, with a title.
 */
namespace Mobile.Domain.Chart.SharedCharts
{
    public interface ISharedChart
    {
        long Id { get; }
        string Title { get; }
    }
}
