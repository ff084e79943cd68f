/*
 * Untyped list view over a source collection that exposes that source and must be disposed.
 */
using System;
using System.Collections;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    public interface IExpandableCollectionAdapter : IList, IDisposable
    {
        IEnumerable OriginalCollection { get; }
    }
}
