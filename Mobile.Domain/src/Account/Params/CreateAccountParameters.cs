/*
 * Immutable base for account-creation requests, holding the currency, leverage, arrangement,
 * swap-free flag, optional group, broker and plant. GroupId is nullable, so a request may name no
 * group.
 */
using Core.GuiSettings.Model.AccountCreation;

namespace Mobile.Domain.Account.Params
{
    public abstract class CreateAccountParameters
    {
        /// <summary>
        /// Protected, so only derived parameter types can build instances; the values are stored as
        /// given, without checks.
        /// </summary>
        protected CreateAccountParameters(string currency, decimal leverage, AccountArrangementType accountArrangementType,
            bool isSwapFree, long? groupId, string brokerName, string plantId)
        {
            Currency = currency;
            Leverage = leverage;
            AccountArrangementType = accountArrangementType;
            IsSwapFree = isSwapFree;
            GroupId = groupId;
            BrokerName = brokerName;
            PlantId = plantId;
        }

        public string BrokerName { get; }
        public string PlantId { get; }
        public string Currency { get; }
        public decimal Leverage { get; }
        public AccountArrangementType AccountArrangementType { get; }
        public bool IsSwapFree { get; }
        public long? GroupId { get; }
    }
}
