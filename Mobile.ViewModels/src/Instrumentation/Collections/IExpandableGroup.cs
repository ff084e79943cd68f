/*
 * A non-generic part carries the expanded flag, and a covariant generic part adds the items and a
 * change event.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    public interface IExpandableGroup
    {
        bool IsExpanded { get; }
    }

    public interface IExpandableGroup<out T> : IExpandableGroup
    {
        IEnumerable<T> Items { get; }
        event Action<IExpandableGroup<T>> IsExpandedChanged;
    }
}
