/*
 * Disposable view model exposing its current errors, whether any exist, a change event, and a
 * refresh.
 */
using System;

namespace Mobile.ViewModels.Validation
{
    public interface IViewModelWithValidation : IDisposable
    {
        bool HasErrors { get; }
        IErrors Errors { get; }
        event Action ErrorsChanged;
        void RefreshErrors();
    }
}
