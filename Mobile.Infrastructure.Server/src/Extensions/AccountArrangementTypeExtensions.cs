/*
 * Translates the domain account arrangement type into two protobuf enums used by different message
 * families: ToProto returns the common account type and ToProtoCH returns the trader account type.
 * Both map only Hedged and Netting. Any other value, such as an undefined integer cast to the
 * enum, throws ArgumentOutOfRangeException with no parameter name.
 */
using System;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Account;

namespace Mobile.Infrastructure.Server.Extensions
{
    public static class AccountArrangementTypeExtensions
    {
        public static ProtoAccountType ToProto(this AccountArrangementType accountArrangementType)
        {
            switch (accountArrangementType)
            {
                case AccountArrangementType.Hedged:
                    return ProtoAccountType.PROTO_ACCOUNT_TYPE_HEDGED;
                case AccountArrangementType.Netting:
                    return ProtoAccountType.PROTO_ACCOUNT_TYPE_NETTING;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Same mapping as ToProto but into the CH trader account enum, so the two switches need
        /// the same cases when the domain enum gains a member.
        /// </summary>
        public static ProtoCHTraderAccountType ToProtoCH(this AccountArrangementType accountArrangementType)
        {
            switch (accountArrangementType)
            {
                case AccountArrangementType.Hedged:
                    return ProtoCHTraderAccountType.PROTO_CH_TRADER_ACCOUNT_TYPE_HEDGED;
                case AccountArrangementType.Netting:
                    return ProtoCHTraderAccountType.PROTO_CH_TRADER_ACCOUNT_TYPE_NETTING;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
