/*
 * Toolbar item contract: kind, visibility, command and title, with change notification and
 * disposal.
 */
using Core.Binding.Core;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Base.TabToolbarItems
{
    public interface IToolbarItemViewModel : INotifyPropertyChanged, IDisposable
    {
        TabToolbarItemKind Kind { get; }
        bool IsVisible { get; }
        IMobileCommand Command { get; }
        string Title { get; }
    }
}
