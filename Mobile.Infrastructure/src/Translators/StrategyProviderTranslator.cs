using System.Linq;
using Mobile.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Time;
using Mobile.Infrastructure.Extensions;
using Mobile.Infrastructure.Server.Extensions;

namespace Mobile.Infrastructure.Translators
{
    [Export(InstanceKind.Singleton,"Copy", typeof(IStrategyProviderTranslator))]
    public class StrategyProviderTranslator : IStrategyProviderTranslator
    {
        public StrategyProvider ToDomain(ProtoJMStrategyProvider proto)
        {
            // Balance and minimum investment go through ToMoneyWithPrecision on the whole message
            // rather than a plain cents conversion.
            var balance = proto.ToMoneyWithPrecision(proto.Balance);
            var commissionRate = proto.CommissionRate.ToMoneyFromCents();
            var depositCurrency = proto.DepositCurrency;
            // The ShouldSerialize check tells whether the field was set. A message without deposit
            // currency digits is treated as having 2.
            var depositCurrencyDigits = proto.ShouldSerializeDepositCurrencyDigits() ? proto.DepositCurrencyDigits : 2;
            var description = proto.Description;
            var leverageInCents = proto.LeverageInCents.ToMoneyFromCents();
            var live = proto.Live;
            var liveOnly = proto.LiveOnly;
            var login = proto.TraderLogin;
            var plantId = proto.PlantId;
            var environment = proto.Environment;
            var managementFee = proto.ManagementFee.ToPercentFromServerPercent();
            // Minimum investment is converted only when the field is present, and its presence
            // flag is passed alongside the value.
            var minInvesment = proto.ToMoneyWithPrecisionIfSpecified(proto.MinInvestment, proto.ShouldSerializeMinInvestment());
            // The cast to decimal? lets both ternary branches share a type, so an absent USD
            // minimum becomes null rather than zero.
            var minInvesmentUsd = proto.ShouldSerializeMinInvestmentInUsd() ? proto.MinInvestmentInUsd.ToMoneyFromCents() as decimal? : null;
            var mirroringFundsInUsd = proto.MirroringFundsInUsd.ToMoneyFromCents();
            var performanceFeeRate = proto.PerformanceFee.ToPercentFromServerPercent();
            var registrationTimestamp = proto.TraderRegistrationTimestamp.GetDateTimeFromMilliseconds();
            var createTimestamp = proto.UtcCreateTimestamp.GetDateTimeFromMilliseconds();
            var periodTwRoi = proto.PeriodTWRoi.Select(protoPeriodRoi => new PeriodTWRoi(protoPeriodRoi.TimeFrameRoi.ToStrategyRoiPeriod(), protoPeriodRoi.Roi.ToPercentFromServerPercent())).ToList();
            var userNickName = proto.UserNickname;
            var plantStatus = proto.PlantStatus.ToDomain();
            var privacySettings = proto.PrivacySettings.ToDomain();
            var showOpenPositions = proto.ShowOpenPositions.ToDomain();

            // Arguments are positional and must follow the StrategyProviderDetails constructor
            // order. The digit count is narrowed to int here.
            IStrategyProviderDetails details = new StrategyProviderDetails(balance, commissionRate, depositCurrency,
                (int)depositCurrencyDigits, description, leverageInCents, live, liveOnly, login, plantId,
                environment, managementFee, minInvesment, minInvesmentUsd, mirroringFundsInUsd, performanceFeeRate,
                registrationTimestamp, createTimestamp, periodTwRoi, userNickName, plantStatus, privacySettings, showOpenPositions);
            return new StrategyProvider(proto.StrategyProviderId, proto.StrategyProviderName,
                proto.Status.ToDomain(), details);
        }

        /// <summary>
        /// Only the id and name come from the follower message. The status is always Deleted, and
        /// no details object is supplied.
        /// </summary>
        public StrategyProvider ToDeletedStrategyProvider(ProtoJMFollower protoFollower) =>
            new StrategyProvider(protoFollower.StrategyProviderId, protoFollower.StrategyProviderName,
                StrategyProviderStatus.Deleted);
    }
}
