/*
 * Bindable contract for choosing the trading account to copy with. It exposes a UI-thread list of
 * item view models, the currently selected item, broker texts, two commands, and value sources for
 * the selected account's deposit asset name and digits. Besides binding, callers can set the
 * selection from parent account parameters, or for a strategy provider that is not yet followed.
 * The owner disposes it.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using System;
using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Core.Binding.Core;
using Mobile.Domain.Copy.StrategyProviders;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector
{
    public interface IAccountSelectorViewModel : IViewModel, INotifyPropertyChanged, ISelectedAccountProvider, IDisposable
    {
        bool IsVisible { get; }
        UIThreadCollection<ICopyAccountSelectorItemViewModel> AccountSelectorItems { get; }

        /// <summary>
        /// The setter is marked as used implicitly, for example through reflection-based binding,
        /// so it may have no direct callers in code; removing it would drop writable selection.
        /// </summary>
        ICopyAccountSelectorItemViewModel SelectedAccount { get; [UsedImplicitly] set; }

        string BrokerTitle { get; }
        string BrokerDetails { get; }

        IMobileCommand InfoTooltipCommand { get; }
        IMobileCommand SelectAccountCommand { get; }

        IDepositAssetNameValueSource SelectedAccountDepositAssetNameValueSource { get; }
        IDepositAssetDigitsEagerValueSource SelectedAccountDepositAssetDigitsValueSource { get; }

        void SetSelectedAccountByAccountParameters(ParentAccountParameters parameters);
        void SelectNotFollowedAccount(IStrategyProvider strategyProvider);
    }
}
