/*
 * Disposable mobile extra-data downloader contract that declares no members of its own.
 */
using System;

namespace Mobile.ViewModels.Chart.LazyLoading
{
    public interface IMobileExtraDataDownloader : IDisposable
    {
    }
}
