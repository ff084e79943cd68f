/*
 * Creates a per-dependency value source of formatted text for a UTC time.
 */
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.ViewModels.ValueSources
{
    public interface IUserTimeFormattedValueSourceFactory
    {
        IValueSourcePerDependency<string> Create(DateTime utcDateTime);
    }
}
