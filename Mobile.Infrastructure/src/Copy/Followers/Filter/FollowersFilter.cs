/*
 * Decides whether a follower passes the user's list filter by matching its status against the
 * flags held in filter storage. It also re-raises the storage's Changed event so lists can filter
 * again.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Filter;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Repositories.Collections.Filtering;
using System;

namespace Mobile.Infrastructure.Copy.Followers.Filter
{
	[Export(InstanceKind.Instance, CompositionContractNames.CopyContractName, typeof(IFollowersFilter))]
	public class FollowersFilter : IFollowersFilter
	{
		public FollowersFilter(IFollowersFilterStorage followersFilterStorage)
		{
			_followersFilterStorage = followersFilterStorage;
			_followersFilterStorage.Changed += RaiseChanged;
		}

		public bool MatchesTheFilter(IFollower follower)
		{
			switch (follower.FollowerStatus)
			{
				case FollowerStatus.Active:
					if (_followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.Active))
						return true;
					break;
				case FollowerStatus.ActiveCopy:
					if (_followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.ActiveCopy))
						return true;
					break;
				// Stopped-out and removed followers are classified by their strategy provider: an
				// active provider counts as ActiveCopy, and an unknown or passive one counts as
				// PausedCopy. With the default Active | PausedCopy flags, a removed follower of a
				// passive provider matches, while one of an active provider does not.
				case FollowerStatus.StoppedOut:
				case FollowerStatus.Removed:
					switch (follower.StrategyProvider.Status)
					{
						case StrategyProviderStatus.Unknown:
						case StrategyProviderStatus.Passive:
							if (_followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.PausedCopy))
								return true;
							break;
						case StrategyProviderStatus.Active:
							if (_followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.ActiveCopy))
								return true;
							break;
					}

					break;
				case FollowerStatus.Paused:
					if (_followersFilterStorage.FilterTypes.HasFlag(FollowersFilterType.PausedCopy))
						return true;
					break;
			}
			// Any status not handled above, or a handled status whose flag is unset, fails the
			// filter.
			return false;
		}

		public event Action Changed;

		public void Dispose()
		{
			_followersFilterStorage.Changed -= RaiseChanged;
		}

		private void RaiseChanged()
		{
			Changed.Raise();
		}

		private readonly IFollowersFilterStorage _followersFilterStorage;
	}
}
