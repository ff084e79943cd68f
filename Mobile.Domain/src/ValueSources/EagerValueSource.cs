/*
 * Caches the value of another source, re-reading it on every invalidation and then invalidating
 * itself, and adds AsEager extensions that wrap any source this way.
 */
using System;
using Core.Tools.Threading;

namespace Mobile.Domain.ValueSources
{
    /// <summary>
    /// Reads the wrapped source again as soon as it is invalidated, so the value is always current.
    /// Disposing it unsubscribes and disposes the wrapped source.
    /// </summary>
    public sealed class EagerValueSource<T> : AbstractValueSource<T>, IEagerValueSource<T>
    {
        private readonly IValueSource<T> _source;
        private T _value;

        public EagerValueSource(IValueSource<T> source) : this(source, ThreadKind.Main)
        {
        }

        public EagerValueSource(IValueSource<T> source, ThreadKind threadKind) : base(threadKind)
        {
            _source = source;
            // Read before subscribing, so a cached value exists before any invalidation can
            // arrive.
            _value = source.Value;
            _source.Invalidated += OnSourceInvalidated;
        }

        public override T Value => _value;

        public void Dispose()
        {
            _source.Invalidated -= OnSourceInvalidated;
            (_source as IDisposable)?.Dispose();
        }

        private void OnSourceInvalidated()
        {
            // Unlike the deposit digits source, this invalidates even when the re-read value is
            // unchanged.
            _value = _source.Value;
            Invalidate();
        }
    }

    public static class ValueSourceExtensions
    {
        /// <summary>
        /// The wrapper disposes the source when it is disposed itself, so the caller hands over
        /// ownership.
        /// </summary>
        public static IEagerValueSource<T> AsEager<T>(this IValueSource<T> source)
        {
            // Runs on ThreadKind.Main, as the one-argument constructor does.
            return new EagerValueSource<T>(source);
        }

        public static IEagerValueSource<T> AsEager<T>(this IValueSource<T> source, ThreadKind threadKind)
        {
            return new EagerValueSource<T>(source, threadKind);
        }
    }
}
