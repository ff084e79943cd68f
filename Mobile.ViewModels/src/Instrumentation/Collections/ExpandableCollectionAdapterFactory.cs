/*
 * Creates an expandable adapter in which groups are recognised as IExpandableGroup<T> for the
 * given T.
 */
using System.Collections;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    public class ExpandableCollectionAdapterFactory : IExpandableCollectionAdapterFactory
    {
        public IExpandableCollectionAdapter Create<T>(IEnumerable originalCollection)
        {
            return new ExpandableCollectionAdapter<T>(originalCollection);
        }
    }
}
