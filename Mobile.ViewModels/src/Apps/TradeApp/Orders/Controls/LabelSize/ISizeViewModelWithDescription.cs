/*
 * Wraps a size input with a size name and a kind description, and adds validation, change
 * notification and disposal.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize
{
    public interface ISizeViewModelWithDescription : IViewModelWithValidation, INotifyPropertyChanged, IDisposable
    {
        ISizeViewModel SizeViewModel { get; }
        string SizeName { get; }
        string SizeKindDescription { get; }
    }
}
