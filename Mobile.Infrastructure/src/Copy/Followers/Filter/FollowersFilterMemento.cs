/*
 * Holds the persisted filter state; a fresh memento shows Active and PausedCopy followers but not
 * ActiveCopy ones.
 */
using Mobile.Domain.Copy.Followers.Filter;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Copy.Followers.Filter
{
	public class FollowersFilterMemento : IRootMemento
	{
		public FollowersFilterMemento()
		{
			FilterTypes = FollowersFilterType.Active | FollowersFilterType.PausedCopy;
		}

		public FollowersFilterType FilterTypes { get; set; }
	}
}
