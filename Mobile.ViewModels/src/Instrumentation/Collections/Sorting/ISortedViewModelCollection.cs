/*
 * Sorted collection that can be re-sorted on demand or given a new comparer.
 */
namespace Mobile.ViewModels.Instrumentation.Collections.Sorting
{
    public interface ISortedViewModelCollection<out T> : IViewModelCollection<T>
    {
        void Sort();
        void SetComparerAndSort(IItemsComparer<T> newComparer);
        void Refresh();
    }
}
