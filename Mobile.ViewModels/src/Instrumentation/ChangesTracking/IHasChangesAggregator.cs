/*
 * An aggregated change provider that must be disposed.
 */
using System;

namespace Mobile.ViewModels.Instrumentation.ChangesTracking
{
    public interface IHasChangesAggregator : IHasChangesProvider, IDisposable
    {
    }
}
