/*
 * Maps the protocol's hedged and netting account types onto the domain's Hedged and Netted.
 */
using System;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Account;

namespace Mobile.Infrastructure.Server.Extensions
{
    public static class TraderAccountTypeExtensions
    {
        public static AccountType ToAccountType(this ProtoCHTraderAccountType traderAccountType)
        {
            switch (traderAccountType)
            {
                case ProtoCHTraderAccountType.PROTO_CH_TRADER_ACCOUNT_TYPE_HEDGED:
                    return AccountType.Hedged;
                case ProtoCHTraderAccountType.PROTO_CH_TRADER_ACCOUNT_TYPE_NETTING:
                    return AccountType.Netted;
                default:
                    // Any other value throws, naming the value in the message.
                    throw new ArgumentOutOfRangeException(nameof(traderAccountType), traderAccountType + " not supported");
            }
        }
    }
}
