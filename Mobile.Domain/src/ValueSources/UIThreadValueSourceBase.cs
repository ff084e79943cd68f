using System;
using Core.Tools.Threading;

namespace Mobile.Domain.ValueSources
{
    /// <summary>
    /// A cached value source whose value belongs to the UI thread.
    /// </summary>
    public abstract class UIThreadValueSourceBase<T> : ValueSource<T>, IDisposable
    {
        protected UIThreadValueSourceBase() : base(ThreadKind.UI)
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
