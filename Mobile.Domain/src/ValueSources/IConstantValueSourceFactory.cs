/*
 * Wraps a fixed value as a per-dependency value source.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.ValueSources
{
    public interface IConstantValueSourceFactory
    {
        IValueSourcePerDependency<TValue> Create<TValue>(TValue value);
    }
}
