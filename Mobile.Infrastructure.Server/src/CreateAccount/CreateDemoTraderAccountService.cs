/*
 * Builds the demo creation request for the shared service base, which sends it and then finds the
 * new account among linked demo accounts (isLive false).
 */
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Common.Extensions;
using Mobile.Domain.Account.Params;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Linking;
using Mobile.Infrastructure.Server.Extensions;

namespace Mobile.Infrastructure.Server.CreateAccount
{
    public class CreateDemoTraderAccountService : CreateTraderAccountServiceBase<ProtoCHCreateDemoTraderAccountRes>, ICreateDemoTraderAccountService
    {
        public CreateDemoTraderAccountService(ICIdCommunicator cIdCommunicator, ICIdAccountLinkingService cIdAccountLinkingService)
            : base(cIdCommunicator, cIdAccountLinkingService, false)
        {
        }

        /// <summary>
        /// Leverage is cast to int, dropping any fraction (100.5 becomes 100). Parameters of any
        /// type other than CreateDemoAccountParameters make the cast throw.
        /// </summary>
        protected override object CreateRequest(CreateAccountParameters createAccountParameters) =>
            new ProtoCHCreateDemoTraderAccountReq { DepositCurrency = createAccountParameters.Currency, Leverage = (int)createAccountParameters.Leverage,
                TraderAccountType = createAccountParameters.AccountArrangementType.ToProtoCH(),
                Balance = ((CreateDemoAccountParameters)createAccountParameters).Deposit.ToProtoMoney() };
    }
}
