/*
 * Builds value sources that AND a set of boolean sources, computing the result in CalculateValue
 * and invalidating whenever any input invalidates; the two factory methods differ only in whether
 * disposing the result also disposes the inputs.
 */
using System;
using System.Linq;

namespace Mobile.Domain.ValueSources
{
    /// <summary>
    /// A value source that is true while all the given sources are true, invalidated whenever one of them is.
    /// </summary>
    public class BooleanAndValueSourceFactory : IBooleanAndValueSourceFactory
    {
        public IValueSourcePerDependency<bool> CreateDisposing(params IValueSourcePerDependency<bool>[] valueSources)
        {
            // The combined source owns these inputs and disposes each one when it is disposed
            // itself.
            return new BooleanAndValueSource(valueSources, true);
        }

        public IValueSourcePerDependency<bool> Create(params IValueSource<bool>[] valueSources)
        {
            // The caller keeps ownership of the inputs; disposing the result only unsubscribes
            // from them.
            return new BooleanAndValueSource(valueSources, false);
        }

        private sealed class BooleanAndValueSource : ValueSourcePerDependency<bool>
        {
            private readonly IValueSource<bool>[] _sources;
            private readonly bool _disposeSources;

            public BooleanAndValueSource(IValueSource<bool>[] sources, bool disposeSources)
            {
                _sources = sources;
                _disposeSources = disposeSources;
                foreach (var source in _sources)
                    source.Invalidated += Invalidate;
            }

            /// <summary>
            /// All stops at the first false and is true for an empty array, so a source built from
            /// no inputs is always true.
            /// </summary>
            protected override bool CalculateValue() => _sources.All(source => source.Value);

            public override void Dispose()
            {
                foreach (var source in _sources)
                {
                    source.Invalidated -= Invalidate;
                    if (_disposeSources)
                        (source as IDisposable)?.Dispose();
                }
            }
        }
    }
}
