/*
 * Maps a proto introduced trader into an IntroducedTrader. It converts the timestamps, narrows the
 * login to int, and scales the money values, using the proto's precision for the balance and bonus
 * and ToMoneyFromCents for the monthly USD volumes. The remaining fields are copied unchanged.
 */
using System;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Domain.Partner;

namespace Mobile.Infrastructure.Server.Partners.IntroducedTraders
{
    [Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.SingleInstance, typeof(IIntroducedTraderTranslator))]
    public class IntroducedTraderTranslator: IIntroducedTraderTranslator
    {
        public IntroducedTrader ToDomain(ProtoIntroducedTrader protoObject)
        {
            // LastLoginDate is converted only when ShouldSerializeLastLoginDate reports it
            // present; otherwise it is null. CreationDate is converted unconditionally.
            var lastLoginDate = protoObject.ShouldSerializeLastLoginDate() ? (DateTime?)UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoObject.LastLoginDate) : null;
            var creationDate = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoObject.CreationDate);
            
            // The checked cast throws OverflowException when Login is outside the int range, for
            // example above 2147483647, instead of silently wrapping.
            return new IntroducedTrader(checked((int)protoObject.Login), protoObject.TraderId, creationDate, lastLoginDate,
                protoObject.ToMoneyWithPrecision(protoObject.Balance),
                protoObject.DepositCurrency,
                protoObject.RebateRate,
                protoObject.IntroducingBroker,
                protoObject.Name,
                protoObject.Email,
                protoObject.Phone,
                protoObject.MonthlyVolumeInUsd.ToMoneyFromCents(),
                protoObject.GroupMonthlyVolumeInUsd.ToMoneyFromCents(),
                protoObject.RankId,
                protoObject.ToMoneyWithPrecision(protoObject.IbBonus));
        }
    }
}
