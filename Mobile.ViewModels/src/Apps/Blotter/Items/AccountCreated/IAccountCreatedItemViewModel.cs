/*
 * A disposable blotter item view model for a created account, exposing its title, live flag,
 * deposit currency, leverage and account type as text.
 */
using System;

namespace Mobile.ViewModels.Apps.Blotter.Items.AccountCreated
{
    public interface IAccountCreatedItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }
        bool IsLive { get; }
        string DepositCurrency { get; }
        string Leverage { get; }
        string AccountTypeString { get; }
    }
}
