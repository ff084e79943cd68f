/*
 * Converts a follower-count filter option into a ProtoIntRange whose From is the lower bound. To
 * is never set, so every range is open-ended.
 */
using System;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Infrastructure.Extensions
{
	public static class StrategyFollowersAmountExtensions
	{
		public static ProtoIntRange ToProtoIntRange(this StrategyFollowersAmount followersAmount)
		{
			switch (followersAmount)
			{
				// DontCheck still sends a range with From 0. The ROI mapper returns null in the
				// same case.
				case StrategyFollowersAmount.DontCheck: return new ProtoIntRange { From = 0 };
				case StrategyFollowersAmount.From10:    return new ProtoIntRange { From = 10 };
				case StrategyFollowersAmount.From50:    return new ProtoIntRange { From = 50 };
				case StrategyFollowersAmount.From100:   return new ProtoIntRange { From = 100 };
				case StrategyFollowersAmount.From250:   return new ProtoIntRange { From = 250 };
				case StrategyFollowersAmount.From500:   return new ProtoIntRange { From = 500 };

				// Other values throw ArgumentOutOfRangeException.
				default:
					throw new ArgumentOutOfRangeException(nameof(followersAmount), followersAmount, null);
			}
		}
	}
}
