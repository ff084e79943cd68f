/*
 * Read-only, indexed access to a series of value-type items, with a count.
 */
namespace Mobile.Domain.DataSeries
{
    public interface IReadOnlyDataSeries<T>
        where T : struct
    {
        T this[int index] { get; }
        int Count { get; }
    }
}
