/*
 * Reads and writes the filter flags directly on the shared memento, raising Changed only when a
 * write actually alters them.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Followers.Filter;
using System;

namespace Mobile.Infrastructure.Copy.Followers.Filter
{
	[Export(InstanceKind.Instance, CompositionContractNames.CopyContractName, typeof(IFollowersFilterStorage))]
	public class FollowersFilterStorage : IFollowersFilterStorage
	{
		private readonly FollowersFilterMemento _followersFilterMemento;

		public FollowersFilterStorage(FollowersFilterMemento followersFilterMemento)
		{
			_followersFilterMemento = followersFilterMemento;
		}

		public FollowersFilterType FilterTypes
		{
			get => _followersFilterMemento.FilterTypes;
			set
			{
				// Assigning the flags already stored does nothing, so listeners such as
				// FollowersFilter do not filter again for no reason.
				if (_followersFilterMemento.FilterTypes == value)
					return;

				_followersFilterMemento.FilterTypes = value;
				Changed.Raise();
			}
		}

		public event Action Changed;
	}
}
