/*
 * Builds a UI-thread collection from any enumerable source.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    public interface IUIThreadCollectionFactory
    {
        IUIThreadCollection<T> Create<T>(IEnumerable<T> source);
    }
}
