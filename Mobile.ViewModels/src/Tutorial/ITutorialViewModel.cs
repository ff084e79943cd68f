using System;

namespace Mobile.ViewModels.Tutorial
{
    /// <summary>
    /// Disposable tutorial view model with flags for showing it, the balance line, and event
    /// handling.
    /// </summary>
    public interface ITutorialViewModel : IDisposable
    {
        bool ShowTutorial { get; }
        bool ShowBalanceLine { get; }
        bool HandleEvents { get; }
    }
}
