/*
 * Turns an available-funds response into an AvailableFundsInfo that holds the spendable funds and
 * the two unrealized fees. Each fee is null when the response does not carry it. Funds are worked
 * out in raw integer units and converted to money with the response's own precision only at the
 * end.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Followers;

namespace Mobile.Infrastructure.Translators
{
    [Export(InstanceKind.Singleton, "Copy", typeof(ICopyAvailableFundsTranslator))]
    public class CopyAvailableFundsTranslator : ICopyAvailableFundsTranslator
    {
        public AvailableFundsInfo ToDomain(ProtoJMAvailableFundsRes protoResponse)
        {
            var funds = CopyAvailableFundsTranslator.GetAvailableFunds(protoResponse);
            // The cast to decimal? lets the conditional return null when the fee field is absent.
            var unrealizedManagementFee = protoResponse.ShouldSerializeUnrealizedManagementFee() ? (decimal?) protoResponse.ToMoneyWithPrecision(protoResponse.UnrealizedManagementFee) : null;
            var unrealizedPerformanceFee = protoResponse.ShouldSerializeUnrealizedPerformanceFee() ? (decimal?) protoResponse.ToMoneyWithPrecision(protoResponse.UnrealizedPerformanceFee) : null;
            return new AvailableFundsInfo(funds, unrealizedManagementFee, unrealizedPerformanceFee);
        }

        private static decimal GetAvailableFunds(ProtoJMAvailableFundsRes availableFundsRes)
        {
            // The fees change free margin only when both are present; if either is missing, plain
            // free margin is used. Checked arithmetic throws OverflowException instead of wrapping
            // around.
            var availableFunds = availableFundsRes.ShouldSerializeUnrealizedManagementFee() && availableFundsRes.ShouldSerializeUnrealizedPerformanceFee()
                ? checked(availableFundsRes.FreeMargin + availableFundsRes.UnrealizedManagementFee - availableFundsRes.UnrealizedPerformanceFee)
                : availableFundsRes.FreeMargin;
            var nonWithdrawableBonus = availableFundsRes.NonWithdrawableBonus;
            // Example: free margin 1000 plus management fee 50 minus performance fee 20 gives
            // 1030. A bonus of 1100 then leaves -70, which is clamped to 0, so the funds are never
            // negative.
            availableFunds = Math.Max(0L, checked(availableFunds - nonWithdrawableBonus));
            return availableFundsRes.ToMoneyWithPrecision(availableFunds);
        }
    }
}
