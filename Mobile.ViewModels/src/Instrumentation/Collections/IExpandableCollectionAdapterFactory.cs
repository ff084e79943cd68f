/*
 * Creates an expandable adapter; the item type T is given apart from the untyped source
 * collection.
 */
using System.Collections;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    public interface IExpandableCollectionAdapterFactory
    {
        IExpandableCollectionAdapter Create<T>(IEnumerable originalCollection);
    }
}
