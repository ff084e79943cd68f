/*
 * One selectable account in the select-investment list: its parent account selector item, a copy
 * trading account text and a click command.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    public interface ISelectInvestmentAccountViewModel : INotifyPropertyChanged, IDisposable
    {
        IParentAccountSelectorItemViewModel AccountViewModel { get; }
        string CopyTradingAccountText { get; }
        IMobileCommand ClickCommand { get; }
    }
}
