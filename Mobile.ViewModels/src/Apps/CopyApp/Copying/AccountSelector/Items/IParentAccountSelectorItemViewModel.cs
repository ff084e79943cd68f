/*
 * Extends the basic selector item with details text, live and confirmation-required flags, and two
 * async commands for confirmation, one of them for interacting with strategies.
 */
using Mobile.ViewModels.Commands.Async;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items
{
    public interface IParentAccountSelectorItemViewModel : ICopyAccountSelectorItemViewModel, INotifyPropertyChanged, IDisposable
    {
        string Details { get; }
        bool IsLive { get; }
        bool IsConfirmationRequired { get; }

        IAsyncMobileCommand ConfirmationRequiredCommand { get; }
        IAsyncMobileCommand ConfirmationRequiredForInteractWithStrategiesCommand { get; }
    }
}
