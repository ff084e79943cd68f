/*
 * Maps the Statuses dictionary under the Statuses key, and the setter replaces the whole
 * dictionary when it is read back.
 */
using System.Collections.Generic;
using Core.Mapper.Configuration;
using Core.Mapper.Dictionary;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
	public class ProfileStatusesMementoMap : ClassMap<ProfileStatusesMemento>
	{
		public ProfileStatusesMementoMap()
		{
			MapAsDictionary("Statuses", (ProfileStatusesMemento t) => t.Statuses, delegate(ProfileStatusesMemento t, Dictionary<long, ProfileManagementStatusMemento> value)
			{
				t.Statuses = value;
			});
		}
	}
}
