/*
 * Source of an integer loading value, with a Changed event; disposable.
 */
using System;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Loading
{
    public interface ILoadingMonitor : IDisposable
    {
        int Loading { get; }

        event Action Changed;
    }
}
