/*
 * Immutable bundle of the values needed to create a trader account: broker, plant, allowed account
 * types, default leverage and deposit currencies. All of them are fixed in the constructor.
 */
using System.Collections.Generic;
using AllowedAccountType = Core.GuiSettings.Model.AccountCreation.AccountType;

namespace Mobile.Domain.Account
{
    public class CreateAccountSettings : ICreateAccountSettings
    {
        public CreateAccountSettings(string brokerName, string plantId, AllowedAccountType allowedAccountTypes, int defaultLeverage, IReadOnlyList<string> depositCurrencies)
        {
            BrokerName = brokerName;
            PlantId = plantId;
            AllowedAccountTypes = allowedAccountTypes;
            DefaultLeverage = defaultLeverage;
            DepositCurrencies = depositCurrencies;
        }

        public string BrokerName { get; }
        public string PlantId { get; }
        /// <summary>
        /// Holds the settings enum, which may be Both. ToAccountArrangementTypes expands it into
        /// concrete arrangement types.
        /// </summary>
        public AllowedAccountType AllowedAccountTypes { get; }
        public int DefaultLeverage { get; }
        public IReadOnlyList<string> DepositCurrencies { get; }
    }
}
