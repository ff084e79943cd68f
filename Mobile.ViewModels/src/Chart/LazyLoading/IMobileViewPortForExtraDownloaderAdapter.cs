/*
 * Adds disposal to IViewPortForExtraDownloaderAdapter; it declares no members of its own.
 */
using System;

namespace Mobile.ViewModels.Chart.LazyLoading
{
    public interface IMobileViewPortForExtraDownloaderAdapter : IViewPortForExtraDownloaderAdapter, IDisposable
    {
    }
}
