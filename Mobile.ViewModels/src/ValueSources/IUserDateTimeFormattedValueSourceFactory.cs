/*
 * Turns a UTC date and time into formatted text, provided either as a per-dependency value source
 * or as a thread-safe view model.
 */
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using System;

namespace Mobile.ViewModels.ValueSources
{
    public interface IUserDateTimeFormattedValueSourceFactory
    {
        IValueSourcePerDependency<string> Create(DateTime utcDateTime);
        IThreadSafeValueSourceViewModel<string> CreateViewModel(DateTime utcDateTime);
    }
}
