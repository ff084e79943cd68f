/*
 * Maps the single Status property through an enum-to-int converter. ProfileManagementStatusMemento
 * below is the per-user record that holds that status.
 */
using Mobile.Domain.ProfileManagement.Enums;
using Core.Mapper.Converters;
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
	public class ProfileManagementStatusMementoMap : ClassMap<ProfileManagementStatusMemento>
	{
		public ProfileManagementStatusMementoMap()
		{
			Map("Status", (ProfileManagementStatusMemento memento) => memento.Status, delegate(ProfileManagementStatusMemento memento, Status status)
			{
				memento.Status = status;
			}).UseTypeConverter<EnumToIntConverter<Status>>();
		}
	}
	public class ProfileManagementStatusMemento
	{
		public Status Status { get; set; }
	}
}
