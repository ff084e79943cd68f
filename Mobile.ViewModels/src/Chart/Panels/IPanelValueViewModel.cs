/*
 * One coloured display value with a visibility flag and change notification; a panel title holds
 * an array of these.
 */
using System.ComponentModel;
using Core.Tools.System;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IPanelValueViewModel : INotifyPropertyChanged
    {
        Argb Argb { get; }
        string DisplayValue { get; }
        bool IsVisible { get; }
    }
}
