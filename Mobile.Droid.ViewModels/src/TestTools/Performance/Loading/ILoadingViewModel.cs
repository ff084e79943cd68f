/*
 * Exposes the integer loading value for display; disposable.
 */
using System;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Loading
{
    public interface ILoadingViewModel : IDisposable
    {
        int Loading { get; }
    }
}
