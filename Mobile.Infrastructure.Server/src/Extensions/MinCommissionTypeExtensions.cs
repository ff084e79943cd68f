/*
 * Converts the protobuf minimum-commission type into the domain enum. The names cross over:
 * Currency becomes CurrencyOfDeal and Instrument becomes Currency, so the members cannot be
 * matched by name. Other values throw ArgumentOutOfRangeException.
 */
using System;
using Mobile.Domain.Symbols;
using Core.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Extensions
{
    public static class MinCommissionTypeExtensions
    {
        public static MinCommissionType ToMinCommissionType(this ProtoMinCommissionType commissionType)
        {
            switch (commissionType)
            {
                case ProtoMinCommissionType.Currency:
                    return MinCommissionType.CurrencyOfDeal;
                case ProtoMinCommissionType.Instrument:
                    return MinCommissionType.Currency;
                default:
                    throw new ArgumentOutOfRangeException(nameof(commissionType), commissionType, null);

            }
        }
    }
}
