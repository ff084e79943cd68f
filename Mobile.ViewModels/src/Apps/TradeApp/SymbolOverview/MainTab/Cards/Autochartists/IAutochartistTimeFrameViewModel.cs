/*
 * Contract for one selectable time-frame entry: a display name, a selected flag and a click
 * command, with change notification and disposal.
 */
using Core.Binding.Core;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    public interface IAutochartistTimeFrameViewModel : INotifyPropertyChanged, IDisposable
    {
        string Name { get; }
        bool IsSelected { get; }

        IMobileCommand ClickCommand { get; }
    }
}
