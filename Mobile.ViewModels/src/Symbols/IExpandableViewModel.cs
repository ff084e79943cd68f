/*
 * Disposable view model with a settable expanded state.
 */
using System;

namespace Mobile.ViewModels.Symbols
{
    public interface IExpandableViewModel : IDisposable
    {
        bool IsExpanded { get; set; }
    }
}
