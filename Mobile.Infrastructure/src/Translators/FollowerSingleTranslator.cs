/*
 * Builds one domain Follower from a follower message and a strategy provider that has already been
 * resolved. It then passes the new object to the parent-account service so that service can fill
 * in parent-account parameters before the follower is returned.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Time;
using Mobile.Domain.Copy.Followers;
using Mobile.Infrastructure.Extensions;

namespace Mobile.Infrastructure.Translators
{
	[Export(InstanceKind.Singleton, "Copy", typeof(IFollowerSingleTranslator))]
	public class FollowerSingleTranslator : IFollowerSingleTranslator
	{
		private readonly IFollowerParentAccountParametersInitService _followerParentAccountParametersInitService;
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FollowerSingleTranslator");

		public FollowerSingleTranslator(IFollowerParentAccountParametersInitService followerParentAccountParametersInitService)
		{
			_followerParentAccountParametersInitService = followerParentAccountParametersInitService;
		}

		public Follower ToDomain(ProtoJMFollower proto, global::Mobile.Domain.Copy.StrategyProviders.IStrategyProvider strategyProvider)
		{
			// The stop-loss equity threshold is converted using the message's precision. A value
			// of zero or less is passed on as null, so the follower then has no threshold.
			var balance = proto.ToMoneyWithPrecision(proto.AccountSlEquityThreshold);
			var followerStatus = proto.FollowerStatus.ToDomain();
			
			// Logs both the raw status and the mapped status at Info level for every follower
			// translated.
			_logger.Info($"ProtoCHStrategyFollowerStatus: {proto.FollowerStatus} FollowerStatus: {followerStatus}");
			
			var follower = new Follower(
				proto.StrategyFollowerId,
				proto.PlantId,
				proto.TraderLogin,
				proto.Environment,
				proto.CollateralOver,
				balance > 0 ? (decimal?)balance : null,
				followerStatus,
				UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.StartCopingTimestamp),
				proto.SendOwnStatement,
				strategyProvider);
			// This runs after construction because it works on the finished follower. Its outcome
			// is not checked.
			_followerParentAccountParametersInitService.TryInitParentAccountParameters(follower);
			return follower;
		}
	}
}
