/*
 * Names the three changes a listener collection can go through: clear, add and remove.
 */
using System;

namespace Mobile.Domain.TestInstrumentation
{
    public enum EventListenerCollectionActionKind
    {
        Clear,
        Add,
        Remove,
    }
}
