/*
 * Disposable loading flag whose IsLoadingChanged event signals each change.
 */
using System;

namespace Mobile.ViewModels.Controls.Progress
{
    public interface ILoadingStatusViewModel : IDisposable
    {
        event Action IsLoadingChanged;
        bool IsLoading { get; }
    }
}
