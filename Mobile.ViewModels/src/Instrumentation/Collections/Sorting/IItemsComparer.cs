/*
 * A typed comparer for sorting collection items.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Instrumentation.Collections.Sorting
{
    public interface IItemsComparer<in T> : IComparer<T>
    {
    }
}
