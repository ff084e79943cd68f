/*
 * Converts the protobuf commission type into the domain CommissionType. UNSPECIFIED maps to
 * Unspecified instead of failing, OPEN_AND_CLOSE_AT_ONCE becomes OpenAndClose, and
 * OPEN_AND_CLOSE_SEPARATE becomes OpenAndCloseIndividually. Any other value throws
 * ArgumentOutOfRangeException, whose message names the value as "not supported".
 */
using System;
using Mobile.Domain.Symbols;
using Core.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Extensions
{
    public static class CommissionTypeExtension
    {
        public static CommissionType ToCommissionType(this ProtoCommissionType commissionType)
        {
            switch (commissionType)
            {
                case ProtoCommissionType.PROTO_COMMISSION_TYPE_UNSPECIFIED:
                    return CommissionType.Unspecified;
                case ProtoCommissionType.PROTO_COMMISSION_TYPE_OPEN_AND_CLOSE_AT_ONCE:
                    return CommissionType.OpenAndClose;
                case ProtoCommissionType.PROTO_COMMISSION_TYPE_OPEN_AND_CLOSE_SEPARATE:
                    return CommissionType.OpenAndCloseIndividually;
                case ProtoCommissionType.PROTO_COMMISSION_TYPE_ROUND_TURN:
                    return CommissionType.RoundTurn;
                default:
                    throw new ArgumentOutOfRangeException(nameof(commissionType), commissionType + " not supported");
            }
        }
    }
}
