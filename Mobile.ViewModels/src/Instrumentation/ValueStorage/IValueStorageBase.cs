/*
 * A readable and writable value with a Changed event that carries no arguments.
 */
using System;

namespace Mobile.ViewModels.Instrumentation.ValueStorage
{
    public interface IValueStorageBase<TValue>
    {
        // ReSharper disable once MemberCanBeProtected.Global
        TValue Value { get; set; }
        event Action Changed;
    }
}
