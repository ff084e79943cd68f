/*
 * Reports a has-changes flag and an event for when that flag changes.
 */
using System;

namespace Mobile.ViewModels.Instrumentation.ChangesTracking
{
    public interface IHasChangesProvider
    {
        bool HasChanges { get; }

        event Action HasChangesChanged;
    }
}
