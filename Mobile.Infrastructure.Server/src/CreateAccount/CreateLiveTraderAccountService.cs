/*
 * Builds the live creation request for the shared service base, which sends it and then finds the
 * new account among linked live accounts (isLive true).
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Account.Params;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Linking;
using Mobile.Infrastructure.Server.Extensions;

namespace Mobile.Infrastructure.Server.CreateAccount
{
    public class CreateLiveTraderAccountService : CreateTraderAccountServiceBase<ProtoCIDCreateTraderAccountRes>, ICreateLiveTraderAccountService
    {
        public CreateLiveTraderAccountService(ICIdCommunicator cIdCommunicator, ICIdAccountLinkingService cIdAccountLinkingService)
            : base(cIdCommunicator, cIdAccountLinkingService, true)
        {
        }

        /// <summary>
        /// Unlike the demo request, this sets no balance; leverage is cast to int, so a fractional
        /// value is truncated.
        /// </summary>
        protected override object CreateRequest(CreateAccountParameters createAccountParameters) =>
            new ProtoCIDCreateTraderAccountReq { DepositCurrency = createAccountParameters.Currency, Leverage = (int)createAccountParameters.Leverage,
                AccountType = createAccountParameters.AccountArrangementType.ToProto() };
    }
}
