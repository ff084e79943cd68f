/*
 * Root persisted record that maps user ids to their last stored profile status; it starts with an
 * empty dictionary.
 */
using System.Collections.Generic;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
	public class ProfileStatusesMemento : IRootMemento, IStorableMemento
	{
		public ProfileStatusesMemento()
		{
			Statuses = new Dictionary<long, ProfileManagementStatusMemento>();
		}

		public Dictionary<long, ProfileManagementStatusMemento> Statuses { get; set; }
	}
}
