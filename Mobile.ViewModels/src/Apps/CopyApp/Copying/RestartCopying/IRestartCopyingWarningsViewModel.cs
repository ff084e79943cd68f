/*
 * Holds the restart screen's warnings in a UI-thread collection, reusing the start-copying warning
 * item type.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings;
using Mobile.ViewModels.Instrumentation.Collections;
using System.ComponentModel;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying
{
    public interface IRestartCopyingWarningsViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        IUIThreadCollection<IWarningViewModel> WarningViewModels { get; }
    }
}
