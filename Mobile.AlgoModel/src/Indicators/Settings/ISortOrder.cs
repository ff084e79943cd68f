/*
 * Exposes a read-only integer sort order for ordering items.
 */
namespace Mobile.AlgoModel.Indicators.Settings
{
    public interface ISortOrder
    {
        int SortOrder { get; }
    }
}
