using System;
using Core.Tools.Threading;

namespace Mobile.Domain.ValueSources
{
    /// <summary>
    /// A cached value source created for one consumer; the consumer disposes it, which drops its subscriptions.
    /// </summary>
    public abstract class ValueSourcePerDependency<T> : ValueSource<T>, IValueSourcePerDependency<T>
    {
        protected ValueSourcePerDependency(ThreadKind threadKind = ThreadKind.Main) : base(threadKind)
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
