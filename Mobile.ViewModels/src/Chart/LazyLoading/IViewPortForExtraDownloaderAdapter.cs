/*
 * Declares a disposable viewport adapter exposing a nullable start index and an event raised when
 * it changes.
 */
using System;

namespace Mobile.ViewModels.Chart.LazyLoading
{
    public interface IViewPortForExtraDownloaderAdapter : IDisposable
    {
        int? StartIndex { get; }
        event Action StartIndexChanged;
    }
}
