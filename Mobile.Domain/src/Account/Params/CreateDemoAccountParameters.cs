/*
 * Demo account-creation request that adds an initial deposit to the shared base parameters.
 */
using Core.GuiSettings.Model.AccountCreation;

namespace Mobile.Domain.Account.Params
{
    public class CreateDemoAccountParameters : CreateAccountParameters
    {
        /// <summary>
        /// Deposit comes between groupId and brokerName in the argument list, so positional callers
        /// must keep that order.
        /// </summary>
        public CreateDemoAccountParameters(string currency, decimal leverage, AccountArrangementType accountArrangementType,
            bool isSwapFree, long? groupId, decimal deposit, string brokerName, string plantId) : 
            base(currency, leverage, accountArrangementType, isSwapFree, groupId, brokerName, plantId)
        {
            Deposit = deposit;
        }

        public decimal Deposit { get; }
    }
}
