/*
 * Translates the server's strategy-follower status into the domain FollowerStatus, folding six
 * wire values into five domain values.
 */
using System;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Followers;

namespace Mobile.Infrastructure.Extensions
{
	public static class FollowerStatusExtensions
	{
		public static FollowerStatus ToDomain(this ProtoCHStrategyFollowerStatus protoStatus)
		{
			switch (protoStatus)
			{
				case ProtoCHStrategyFollowerStatus.Active:               return FollowerStatus.Active;
				case ProtoCHStrategyFollowerStatus.Closed:               return FollowerStatus.Closed;
				case ProtoCHStrategyFollowerStatus.Paused:               return FollowerStatus.Paused;
				// Removed-and-blocked and closed-and-blocked both collapse into the single
				// manager-block state.
				case ProtoCHStrategyFollowerStatus.RemovedBlocked:
				case ProtoCHStrategyFollowerStatus.ClosedBlocked:        return FollowerStatus.BlockedByManager;
				// A paused-blocked follower and a no-signal pause are both reported as blocked for
				// other conditions.
				case ProtoCHStrategyFollowerStatus.PausedBlocked:
				case ProtoCHStrategyFollowerStatus.NoSignalPaused:       return FollowerStatus.BlockedByOtherConditions;

				// Any other value throws, so each new wire status must be added here explicitly.
				default:
					throw new ArgumentOutOfRangeException(nameof(protoStatus), protoStatus, null);
			}
		}
	}
}
