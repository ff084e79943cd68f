using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using System;

namespace Mobile.Domain.Context
{
    public interface IThreadSafeContext<T>
    {
        event Action ChangedInMainThread;
        void SetValue(T value);
        T MainThreadValue { get; }
    }
}
