/*
 * Live account-creation request that adds a limited-risk flag and the trader access rights to the
 * shared base parameters.
 */
using Core.GuiSettings.Model.AccountCreation;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Account.Params
{
    public class CreateLiveAccountParameters : CreateAccountParameters
    {
        /// <summary>
        /// isLimitedRisk and accessRights come between groupId and brokerName, so positional
        /// callers must keep that order; neither is passed to the base.
        /// </summary>
        public CreateLiveAccountParameters(string currency, decimal leverage, AccountArrangementType accountArrangementType,
            bool isSwapFree, long? groupId, bool isLimitedRisk, TraderAccessRights accessRights, string brokerName, string plantId) : 
            base(currency, leverage, accountArrangementType, isSwapFree, groupId, brokerName, plantId)
        {
            IsLimitedRisk = isLimitedRisk;
            AccessRights = accessRights;
        }
        
        public bool IsLimitedRisk { get; }
        
        public TraderAccessRights AccessRights { get; }
    }
}
