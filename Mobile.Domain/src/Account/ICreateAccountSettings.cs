/*
 * Settings for creating accounts at one broker and plant; AllowedAccountTypes uses the
 * GUI-settings AccountType, not this namespace's AccountType enum.
 */
using Core.GuiSettings.Model.AccountCreation;
using System.Collections.Generic;

namespace Mobile.Domain.Account
{
    public interface ICreateAccountSettings
    {
        string BrokerName { get; }
        string PlantId { get; }
        Core.GuiSettings.Model.AccountCreation.AccountType AllowedAccountTypes { get; }
        int DefaultLeverage { get; }
        IReadOnlyList<string> DepositCurrencies { get; }
    }
}
