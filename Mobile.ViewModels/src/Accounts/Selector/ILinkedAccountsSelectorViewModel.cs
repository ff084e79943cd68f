/*
 * Selector state: the grouped account list held in a UI-thread collection, the current linked
 * account, and the command that selects an account.
 */
namespace Mobile.ViewModels.Accounts.Selector
{
    using System;
    using System.ComponentModel;
    using Core.Binding.Core;
    using Instrumentation.Collections;

    public interface ILinkedAccountsSelectorViewModel : INotifyPropertyChanged, IDisposable
    {
        UIThreadCollection<ITradingAccountGroupedViewModel> Accounts { get; }
        ILinkedAccountViewModel CurrentAccount { get; }
        IMobileCommand SelectAccountCommand { get; }
    }
}
