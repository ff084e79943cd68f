/*
 * Turns an optional UTC time into an optional time for the user, provided either as a thread-safe
 * view model or as a per-dependency value source.
 */
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using System;

namespace Mobile.ViewModels.ValueSources
{
    public interface IUserOffsetTimeValueSourceFactory
    {
        IThreadSafeValueSourceViewModel<DateTime?> CreateViewModel(DateTime? utcDateTime);
        IValueSourcePerDependency<DateTime?> CreateValueSource(DateTime? utcDateTime);
    }
}
