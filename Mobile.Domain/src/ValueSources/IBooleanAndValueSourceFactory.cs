/*
 * Builds a boolean AND over several value sources; CreateDisposing takes per-dependency sources,
 * and Create takes plain ones.
 */
namespace Mobile.Domain.ValueSources
{
    public interface IBooleanAndValueSourceFactory
    {
        IValueSourcePerDependency<bool> CreateDisposing(params IValueSourcePerDependency<bool>[] valueSources);
        IValueSourcePerDependency<bool> Create(params IValueSource<bool>[] valueSources);
    }
}
