/*
 * Bottom menu view model that raises property change notifications for a visibility flag and keeps
 * its visible items in a UI-thread collection.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    public interface IBottomMenuViewModel : INotifyPropertyChanged, IDisposable
    {
        bool IsVisible { get; }

        IUIThreadCollection<IBottomMenuItemViewModel> VisibleBottomItems { get; }
    }
}
