/*
 * A broker section in the select-investment list, with its title, broker name and accounts in a
 * UI-thread collection.
 */
using Mobile.ViewModels.Instrumentation.Collections;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    public interface ISelectInvestmentBrokerViewModel : INotifyPropertyChanged, IDisposable
    {
        string Title { get; }
        string BrokerName { get; }
        IUIThreadCollection<ISelectInvestmentAccountViewModel> Accounts { get; }
    }
}
